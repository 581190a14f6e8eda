/*
 * Plays the click, buy and crash clips as one-shots on this object's AudioSource when another
 * script calls the matching method. The crash clip plays at 0.3 volume.
 */
using System;
using UnityEngine;

[Serializable]
public class PlayFX : MonoBehaviour
{
    public AudioClip click;
    public AudioClip buy;
    public AudioClip crash;

    public virtual void Start() {}

    public virtual void Update() {}

    public virtual void Click() => this.audio.PlayOneShot(click);

    public virtual void Buy() => this.audio.PlayOneShot(buy);

    public virtual void Crash() => this.audio.PlayOneShot(crash, 0.3f);

    public virtual void Main() {}
}
