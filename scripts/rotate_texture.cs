/*
 * Draws a texture in the bottom-left corner, rotated by an angle taken from the public static
 * mover, which only Start resets here. Because of ExecuteInEditMode, the layout is recomputed on
 * every GUI pass in the editor, but in a build it uses the screen size cached at Start.
 */
using System;
using UnityEngine;

[Serializable]
[ExecuteInEditMode]
public class rotate_texture : MonoBehaviour
{
    public float native_width = 1280;
    public float native_height = 800;
    [NonSerialized]
    public static float mover;
    public Texture2D texture;
    public float angle;
    public Vector2 size = new Vector2(128, 128);
    public Vector2 pos;
    public Rect rect = new Rect(0, 0, 0, 0);
    public Vector2 pivot;
    public float width;
    public float height;

    public virtual void Start()
    {
        mover = 0;
        width = Screen.width;
        height = Screen.height;
        UpdateSettings();
    }

    public virtual void UpdateSettings()
    {
        // GUI y runs downward, so height - 70 places the centre 70 pixels above the bottom edge,
        // and the pivot is the rect's centre.
        pos = new Vector2(70, height - 70);
        rect = new Rect(pos.x - (size.x * 0.5f), pos.y - (size.y * 0.5f), size.x, size.y);
        pivot = new Vector2(rect.xMin + (rect.width * 0.5f), rect.yMin + (rect.height * 0.5f));
    }

    public virtual void OnGUI()
    {
        if (Application.isEditor)
        {
            UpdateSettings();
        }
        // Values strictly between -1 and 1 map to mover * 1000 degrees; for example, 0.2 gives
        // 200. Beyond those bounds, mover is clamped to ±1 and angle keeps its previous value, as
        // it also does at exactly ±1.
        if (mover < 1 && mover > -1)
        {
            angle = mover * 1000;
        }
        else
        {
            if (mover > 1)
            {
                mover = 1;
            }
            else
            {
                if (mover < -1)
                {
                    mover = -1;
                }
            }
        }
        // Saving and restoring GUI.matrix confines the rotation to this texture.
        Matrix4x4 temp = GUI.matrix;
        GUIUtility.RotateAroundPivot(angle, pivot);
        GUI.DrawTexture(rect, texture);
        GUI.matrix = temp;
    }

    public virtual void Main() {}
}
