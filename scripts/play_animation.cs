/*
 * Drives a door animation from the static busstop_controller.horn. It plays "door_open" when horn
 * turns true and "door_close" when it turns false, each with door_sound if one is assigned.
 * flag_see holds the last state, so each change plays once.
 */
using System;
using UnityEngine;

[Serializable]
public class play_animation : MonoBehaviour
{
    private bool flag_see = false;
    public AudioClip door_sound;

    public virtual void Start() {}

    public virtual void Update()
    {
        if (busstop_controller.horn == true && flag_see == false)
        {
            flag_see = true;
            if (door_sound != null)
            {
                audio.PlayOneShot(door_sound, 1);
            }
            animation.CrossFade("door_open");
        }
        else if (busstop_controller.horn == false && flag_see == true)
        {
            flag_see = false;
            if (door_sound != null)
            {
                audio.PlayOneShot(door_sound, 1);
            }
            animation.CrossFade("door_close");
        }
    }

    public virtual void Main() {}
}
