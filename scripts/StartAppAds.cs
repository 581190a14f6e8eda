/*
 * Start calls Show, whose body is empty. The class also holds a static ads_looper counter, which
 * the static constructor sets to zero.
 */
using System;
using UnityEngine;
using StartApp;

[Serializable]
public class StartAppAds : MonoBehaviour
{
    [NonSerialized]
    public static int ads_looper;

    public virtual void OnEable() {}

    public virtual void Start() => Show();

    public virtual void Awake() {}

    public virtual void Update() {}

    public virtual void Show() {}

    public virtual void Main() {}

    static StartAppAds()
    {
        ads_looper = 0;
    }
}
