/*
 * Wraps a single SoundSE for the manager's list; it reports dead immediately, so the SoundSE
 * object alone controls how long the sound lives.
 */
using UnityEngine;

public class SoundOnShot : SoundCustom
{
    SoundSE _se;

    



    public override SoundSE Initialize(AudioClip clip, float time, bool loop, float volume)
    {
        _se = (SoundSE)SoundSE.Instantiate(clip, time, loop, volume);

        return _se;
        
    }
    public override void Update()
    {
        
    }
    public override bool IsDead()
    {
        return true;
    }

}
