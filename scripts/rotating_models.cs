/*
 * Spins the object about its local y axis at 27 degrees per second.
 */
using System;
using UnityEngine;

[Serializable]
public class rotating_models : MonoBehaviour
{
    public virtual void Update() => transform.Rotate(0, 90 * Time.deltaTime * 0.3f, 0);

    public virtual void Main() {}
}
