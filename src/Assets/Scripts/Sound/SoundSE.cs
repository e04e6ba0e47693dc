/*
 * Plain sound effect: it clones the Sound/SoundSE prefab, starts its clip and keeps only the base
 * self-destroy behaviour.
 */
using UnityEngine;

public class SoundSE : SoundBasic
{

    public static SoundBasic Instantiate(AudioClip clip, float start, bool loop, float volume)
    {
        GameObject go = SoundBasic.Instantiate("Sound/SoundSE");

        return SoundBasic.Initialize(go, clip, start, loop, volume);
    }

    public override void Update()
    {
        base.Update();
    }
    
}
