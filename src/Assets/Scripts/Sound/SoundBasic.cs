/*
 * Spawns and drives one playing sound as its own GameObject: the static helpers clone a prefab
 * from Resources, then configure and start its AudioSource, and Update destroys the object once
 * playback stops. Subclasses call Instantiate first, then Initialize on the clone.
 */
using UnityEngine;

public class SoundBasic : MonoBehaviour
{
    protected float _length;
    protected AudioSource _source;

    protected static GameObject Instantiate(string path)
    {
        GameObject go = Resources.Load<GameObject>(path);

        return GameObject.Instantiate(go);
    }

    protected static SoundBasic Initialize(GameObject go, AudioClip clip, float start, bool loop, float volume)
    {
        SoundBasic basic = go.GetComponent<SoundBasic>();

        // _length stays 0 for a null clip; SoundBgm's intro-loop check reads it.
        if (clip != null)
        {
            basic._length = clip.length;
        }

        AudioSource source = go.GetComponent<AudioSource>();
          source.clip = clip;
        source.volume = volume;

        if (start > 0.0f)
        {
            source.time = start;
        }
        source.loop = loop;
        source.Play();


        basic._source = source;

        return basic;
    }

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    public virtual void Update()
    {
        // A looped source keeps playing, so it is destroyed only after stopAudio or a fade-out
        // stops it.
        if (!IsPlaying())
        {
            GameObject.Destroy(this.gameObject);
        }
    }

    public bool IsPlaying()
    {
        return _source.isPlaying;
    }

    public void  stopAudio()
    {
        _source.Stop();
    }
}
