/*
 * A touch steering wheel. A touch that begins inside the wheel rect grabs it. While the wheel is
 * held, each change in the finger's angle around the centre turns wheelAngle, clamped to
 * ±maximumAngle. After release, the angle returns toward zero by wheelFreeSpeed per frame.
 * wheelAngle is published as a static and through GetAngle, and the wheel is not drawn while
 * controller.bus_arrive is set.
 */
using System;
using UnityEngine;

[Serializable]
public class rotating_gui_wheel : MonoBehaviour
{
    public float maximumAngle = 500f;
    public float wheelSize = 256f;
    public Vector2 deltaPivot = Vector2.zero;
    public float wheelFreeSpeed = 200f;
    public Texture2D wheelTexture;
    [NonSerialized]
    public static float wheelAngle;
    public GUITexture wheel; 
    private bool wheelBeingHeld = false;
    private Rect wheelPosition;
    private Vector2 wheelCenter;
    private float wheelTempAngle;
    private int touchId = -1;

    public virtual void Start()
    {
        // Screens 400 pixels tall or less use 55% of their height.
        if (Screen.height > 400)
        {
            wheelSize = 256;
        }
        else
        {
            wheelSize = Screen.height * 0.55f;
        }
        wheelBeingHeld = false;
        wheelPosition = new Rect(35, Screen.height - wheelSize - 30, wheelSize, wheelSize);
        // wheelPosition uses GUI coordinates with y measured from the top, while wheelCenter flips
        // y to match touch.position. For example, with height 800 and size 256, the rect y is 514
        // and the centre is (163, 158).
        wheelCenter = new Vector2(wheelPosition.x + (wheelPosition.width * 0.5f), Screen.height - wheelPosition.y - (wheelPosition.height * 0.5f));
        wheelAngle = 0;
    }

    public virtual float GetAngle() => wheelAngle;

    public virtual void LateUpdate()
    {
        if (wheelBeingHeld == true)
        {
            // If the held finger is absent from this frame's touches, the pointer stays at (0, 0).
            var newPointerPosition = default(Vector2);
            foreach (Touch touch in Input.touches)
            {
                if (touch.fingerId == touchId)
                {
                    newPointerPosition = touch.position;
                    if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)
                    {
                        wheelBeingHeld = false;
                    }
                }
            }
            // Vector2.Angle is unsigned (0 to 180 from up), so the side of the centre sets the
            // direction. Moving from straight up to the right subtracts 90 from wheelAngle. Within
            // 20 pixels of the centre the angle does not change, but wheelTempAngle is still
            // updated.
            var angle = Vector2.Angle(Vector2.up, newPointerPosition - wheelCenter);
            if ((Vector2.Distance(newPointerPosition, wheelCenter) > 20f))
            {
                if (newPointerPosition.x > wheelCenter.x)
                {
                    wheelAngle = wheelAngle - (angle - wheelTempAngle);
                }
                else
                {
                    wheelAngle = wheelAngle + (angle - wheelTempAngle);
                }
            }
            if (wheelAngle > maximumAngle)
            {
                wheelAngle = maximumAngle;
            }
            else
            {
                if (wheelAngle < -maximumAngle)
                {
                    wheelAngle = -maximumAngle;
                }
            }
            // Storing this frame's angle makes the next frame apply only the incremental change.
            wheelTempAngle = angle;
        }
        else
        {
            foreach (Touch touch in Input.touches)
            {
                if (touch.phase == TouchPhase.Began)
                {
                    // The touch y is flipped into GUI coordinates to test against wheelPosition.
                    if (wheelPosition.Contains(new Vector2(touch.position.x, Screen.height - touch.position.y)))
                    {
                        wheelBeingHeld = true;
                        wheelTempAngle = Vector2.Angle(Vector2.up, touch.position - wheelCenter);
                        touchId = touch.fingerId;
                    }
                }
            }
            if (Mathf.Approximately(0, wheelAngle) == false)
            {
                // The return to zero is per frame and not scaled by time. For example, with
                // wheelFreeSpeed 200, an angle of 450 goes to 250, then 50, then 0.
                if (Mathf.Abs(wheelFreeSpeed) > Mathf.Abs(wheelAngle))
                {
                    wheelAngle = 0;
                }
                else
                {
                    if (wheelAngle > 0)
                    {
                        wheelAngle = wheelAngle - wheelFreeSpeed;
                    }
                    else
                    {
                        wheelAngle = wheelAngle + wheelFreeSpeed;
                    }
                }
            }
        }
    }

    public virtual void OnGUI()
    {
        Matrix4x4 temp = GUI.matrix;
        // Positive GUI rotation turns clockwise on screen, so negating wheelAngle makes a
        // rightward drag, which lowers wheelAngle, draw as a clockwise turn.
        GUIUtility.RotateAroundPivot(-wheelAngle, wheelPosition.center + deltaPivot);
        if(!controller.bus_arrive)
            GUI.DrawTexture(wheelPosition, wheelTexture);
        GUI.matrix = temp;
    }

    public virtual void Main() {}
}
