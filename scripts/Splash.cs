/*
 * Forces landscape orientation on wake. Start then stops the screen from sleeping, begins loading
 * the "main_menu" scene asynchronously and plays a fullscreen movie that input can cancel. Each
 * GUI pass draws a fullscreen loading texture, then a second texture spinning about a point 105
 * pixels below the screen centre. Update advances that spin by rotSpeed degrees per second.
 */
using System;
using UnityEngine;
using System.Collections;

[Serializable]
public class Splash : MonoBehaviour
{
    private float native_width = 1280;
    private float native_height = 800;
    public Texture2D loading_tex;
    public Texture2D loadingTexture;
    public float size = 70f;
    private float rotAngle;
    public float rotSpeed = 300f;
    public GameObject PlayServices;

    public virtual void Awake() => Screen.orientation = ScreenOrientation.Landscape;

    public virtual void OnEnable() {}

    public virtual void Start()
    {
        // NeverSleep keeps the screen on while the menu loads.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        StartCoroutine(call());
        Handheld.PlayFullScreenMovie("splash_with_sound.mp4", Color.black, FullScreenMovieControlMode.CancelOnInput);
    }

    public virtual void Update() => rotAngle += rotSpeed * Time.deltaTime;

    public virtual IEnumerator call()
    {
        AsyncOperation async = Application.LoadLevelAsync("main_menu");
        yield return async;
    }

    public virtual void OnGUI()
    {
        GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), loading_tex);
        Vector2 center = new Vector2(Screen.width / 2, (Screen.height / 2) + 105);
        // rotAngle grows without bound, so the modulo keeps the pivot angle under 360; for
        // example, 420 becomes 60. This rotation affects only draws made after it, so the
        // background above stays upright.
        GUIUtility.RotateAroundPivot(rotAngle % 360, center);
        // The rect is centred on the pivot, so the texture spins in place. For example, with size
        // 70 on a 1280x800 screen the rect starts at (605, 470) and its centre is (640, 505).
        GUI.DrawTexture(new Rect((Screen.width - size) / 2, ((Screen.height - size) / 2) + 105, size, size), loadingTexture);
    }

    public virtual void Main() {}
}
