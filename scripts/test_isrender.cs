using System;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable]
public class test_isrender : MonoBehaviour
{
    public GameObject objectToStalk;
    public Renderer objectToStalkRenderer;
    public bool seen;

    public virtual void Start() => objectToStalkRenderer = objectToStalk.renderer;

    /// <summary>
    /// isVisible is true if any camera renders the object, the editor scene view included; logs
    /// every frame.
    /// </summary>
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
        Debug.Log(RuntimeServices.op_Addition("seen or not ", seen));
    }

    public virtual void Main() {}
}
