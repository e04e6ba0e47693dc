/*
 * Base for list-managed sounds; the defaults create nothing and report dead at once.
 */
using UnityEngine;

public class SoundCustom
{
    public virtual SoundSE Initialize(AudioClip clip, float time, bool loop, float volume)
    {
        return null;
    }
    public virtual void Update()
    {
         
    }
    public virtual bool IsDead()
    {
        return true;
    }

}
