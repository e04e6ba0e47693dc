/*
 * Background music built on SoundBasic: it adds an intro-loop jump and linear volume fades, all
 * applied in Update before the base check that destroys the object once stopped.
 */
using UnityEngine;

public class SoundBgm : SoundBasic
{
    bool _introloop;
    float _loopPos;
    bool _fadeOut;
    bool _fadeIn;
    float _volume;

    public static SoundBasic Instantiate(AudioClip clip, float start, bool loop, float volume)
    {
        GameObject go = SoundBasic.Instantiate("Sound/SoundBgm");
        SoundBasic soundbasic = SoundBasic.Initialize(go, clip, start, loop, volume);

        // The cast succeeds only if the Sound/SoundBgm prefab's SoundBasic component is a
        // SoundBgm.
        SoundBgm thisbasic = (SoundBgm)soundbasic;
        thisbasic._volume = volume;
        return soundbasic;
    }

    public void IntroLoop(bool loop, float loopPos)
    {
        _introloop = loop;
        _loopPos = loopPos;
    }

    public void SetFadeOut()
    {
        _fadeOut = true;
    }

    public void SetFadeIn()
    {
        _fadeIn = true;
        _source.volume = 0.0f;
    }

    public override void Update()
    {
        if (_introloop)
        {
            // Within 0.1 s of the clip end, playback jumps back to _loopPos; for example, battle
            // music returns to 13.389 s.
            if (_source.time >= _length - 0.1f)
            {
                _source.time = _loopPos;
            }
        }

        if (_fadeOut)
        {
            // The volume changes by 0.3 per second, so fading from 0.45 to 0 takes about 1.5 s.
            // Fade-out takes priority over fade-in.
            _source.volume -= 0.3f * Time.deltaTime;

            if(_source.volume <= 0.0f)
            {
                // Stopping here lets base.Update below destroy the object in this same frame.
                stopAudio();
            }
        }
        else if (_fadeIn)
        {
            _source.volume += 0.3f * Time.deltaTime;

            if (_source.volume >= _volume)
            {
                _source.volume = _volume;
                _fadeIn = false;
            }
        }

        base.Update();
    }
}
