/*
 * Each frame copies into seen whether objectToStalk's renderer is visible to any camera, and logs
 * it. In the editor, Scene view cameras count toward visibility.
 */
using System;
using UnityEngine;

[Serializable]
public class test_isrender : MonoBehaviour
{
    public GameObject objectToStalk;
    public Renderer objectToStalkRenderer;
    public bool seen;

    public virtual void Start() => objectToStalkRenderer = objectToStalk.renderer;

    public virtual void Update()
    {
        if (objectToStalkRenderer.isVisible)
        {
            seen = true;
        }
        else
        {
            seen = false;
        }
        Debug.Log("seen or not " + seen);
    }

    public virtual void Main() {}
}
