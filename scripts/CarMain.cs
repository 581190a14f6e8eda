using System;
using UnityEngine;

/// <summary>
/// Level state on the object tagged main.
/// </summary>
[Serializable]
public class CarMain : MonoBehaviour
{
    public int this_level_xp;
    public bool level_successful = false;
    /// <summary>
    /// The Player's speed, which front_collider and back_collider compare with 1.
    /// </summary>
    public float speed_main;
    private Rigidbody player;

    public virtual void Start()
    {
        player = GameObject.FindGameObjectWithTag("Player").rigidbody;
    }

    public virtual void Update()
    {
        speed_main = player.velocity.magnitude;
    }
}
