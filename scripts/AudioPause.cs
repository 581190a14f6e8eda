/*
 * Mutes or unmutes this object's AudioSource every frame from the static GameManager flags. It
 * reads isMusicMute when isMusic is set and isSoundMute otherwise.
 */
using System;
using UnityEngine;

[Serializable]
public class AudioPause : MonoBehaviour
{
    public bool isMusic = false;

    public virtual void Start() {}

    /// <summary>
    /// The mute state is rewritten on every frame, so any other change to audio.mute on this object
    /// is overwritten by the next Update.
    /// </summary>
    public virtual void Update()
    {
        if (!(isMusic))
        {
            if (!(GameManager.isSoundMute))
            {
                this.audio.mute = false;
            }
            else
            {
                this.audio.mute = true;
            }
        }
        if (isMusic)
        {
            if (!(GameManager.isMusicMute))
            {
                this.audio.mute = false;
            }
            else
            {
                this.audio.mute = true;
            }
        }
    }

    public virtual void Main() {}
}
