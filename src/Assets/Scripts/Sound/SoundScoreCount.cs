/*
 * Repeats a clip for a set time. Initialize fires one shot, each Update fires another once more
 * than 0.08 s has built up, and the object marks itself dead after time seconds.
 */
using UnityEngine;

public class SoundScoreCount : SoundCustom
{
    bool _Dead;
    float _Cycle;
    float _SoundTime;

    AudioClip _Clip;


    void Shot()
    {
        SoundSE.Instantiate(_Clip, 0.11f, false, 1f);
      
    }

    public override SoundSE Initialize(AudioClip clip, float time, bool loop, float volume)
    {
        _Clip = clip;
        _SoundTime = time;

        Shot();

        return null;
    }
    public override void Update()
    {
        _Cycle += Time.deltaTime;

        if (_Cycle > 0.08f)
        {
            // The leftover time is discarded on reset, so at 60 fps a shot comes every 5 frames,
            // about 0.083 s apart.
            _Cycle = 0.0f;
            Shot();
        }

        _SoundTime -= Time.deltaTime;

        if(_SoundTime < 0.0f)
        {
            _Dead = true;
        }
    }
    public override bool IsDead()
    {
        return _Dead;
    }

}
