/*
 * Drives an AI car through the children of the scene object "_WayPoints", in the order
 * GetComponentsInChildren returns them, and loops back to the first. Awake must find that
 * container before Start builds the waypoint array, and FixedUpdate reapplies the centre of mass
 * on every physics step. Each Update first sets drag from speed and steers toward the current
 * waypoint. It then derives engine RPM from the rear wheels, shifts gears, sets the sound pitch
 * and applies motor torque to the rear wheels.
 */
using System;
using UnityEngine;

[Serializable]
public class TrafficCarAi : MonoBehaviour
{
    public WheelCollider FrontLeftWheel;
    public WheelCollider FrontRightWheel;
    public WheelCollider BackLeftWheel;
    public WheelCollider BackRightWheel;
    public float[] GearRatio;
    public float DifferentialRatio = 3.1f;
    public int CurrentGear;
    public float EngineTorque = 600f;
    public float MaxEngineRPM = 3000f;
    public float MinEngineRPM = 1000f;
    public float EngineRPM;
    public float dist = 15;
    public GameObject waypointContainer;
    private Transform[] waypoints;
    private int currentWaypoint;
    private float inputSteer;
    public float SteerAngle;
    public float inputTorque = 1f;
    public float COMX;
    public float COMY = -0.2f;
    public float COMZ = 0.5f;
    public Transform wayPoint;
    public int myWayPoint;

    public virtual void Awake() => waypointContainer = GameObject.Find("_WayPoints");

    public virtual void Start()
    {
        rigidbody.centerOfMass = new Vector3(COMX, COMY, COMZ);
        GetWaypoints();
    }

    public virtual void FixedUpdate() => rigidbody.centerOfMass = new Vector3(COMX, COMY, COMZ);

    public virtual void Update()
    {
        if (FrontLeftWheel.isGrounded || FrontRightWheel.isGrounded || BackLeftWheel.isGrounded || BackRightWheel.isGrounded)
        {
            // Drag changes only while a wheel is grounded; for example, 25 m/s gives drag 0.1.
            // While the car is airborne, drag keeps its last value.
            rigidbody.drag = rigidbody.velocity.magnitude / 250;
        }
        NavigateTowardsWaypoint();
        // Takes the mean rear-wheel rpm times the gear and differential ratios. For example,
        // wheels at 200 rpm each in a gear with ratio 2 give 200 * 2 * 3.1 = 1240.
        EngineRPM = Mathf.Abs(BackLeftWheel.rpm + BackRightWheel.rpm) / 2 * GearRatio[CurrentGear] * DifferentialRatio;
        ShiftGears();
        // Pitch is the RPM fraction of MaxEngineRPM, capped at 1.5, which is reached at 1.5 times
        // MaxEngineRPM.
        audio.pitch = Mathf.Abs(EngineRPM / MaxEngineRPM);
        if (audio.pitch > 1.5f)
        {
            audio.pitch = 1.5f;
        }
        FrontLeftWheel.steerAngle = 35 * inputSteer;
        FrontRightWheel.steerAngle = 35 * inputSteer;
        // The wheels turn 35 degrees per unit of inputSteer. With dist 15, torque is cut whenever
        // inputSteer exceeds about 0.43 in magnitude, and this overrides the torque
        // NavigateTowardsWaypoint set this frame.
        if (FrontLeftWheel.steerAngle > dist || FrontLeftWheel.steerAngle < -dist)
        {
            inputTorque = 0;
        }
        // Torque follows inputTorque, which is 0 on sharp turns and negative when the waypoint
        // lies behind the car, so in that case the sign of the applied torque flips.
        BackLeftWheel.motorTorque = -EngineTorque * GearRatio[CurrentGear] * DifferentialRatio * inputTorque * 100;
        BackRightWheel.motorTorque = -EngineTorque * GearRatio[CurrentGear] * DifferentialRatio * inputTorque * 100;
    }

    /// <summary>
    /// At or above MaxEngineRPM, this picks the lowest-index gear whose ratio would bring RPM under
    /// the maximum. At or below MinEngineRPM, it picks the highest-index gear that keeps RPM above
    /// the minimum. If no gear qualifies, the current gear stays. For example, with wheel rpm 500,
    /// ratios {3, 2, 1} and max 3000, gear 0 gives 4650 and gear 1 gives 3100, so gear 2 (1550) is
    /// chosen.
    /// </summary>
    public virtual void ShiftGears()
    {
        int AppropriateGear;
        if (EngineRPM >= MaxEngineRPM)
        {
            AppropriateGear = CurrentGear;
            for (var i = 0; i < GearRatio.Length; i++)
            {
                if (Mathf.Abs(BackLeftWheel.rpm + BackRightWheel.rpm) / 2 * GearRatio[i] * DifferentialRatio < MaxEngineRPM)
                {
                    AppropriateGear = i;
                    break;
                }
            }
            CurrentGear = AppropriateGear;
        }
        if (EngineRPM <= MinEngineRPM)
        {
            AppropriateGear = CurrentGear;
            for (var j = GearRatio.Length - 1; j >= 0; j--)
            {
                if (Mathf.Abs(BackLeftWheel.rpm + BackRightWheel.rpm) / 2 * GearRatio[j] * DifferentialRatio > MinEngineRPM)
                {
                    AppropriateGear = j;
                    break;
                }
            }
            CurrentGear = AppropriateGear;
        }
    }

    public virtual void GetWaypoints()
    {
        // The result includes the container's own Transform, so the array is one shorter and the
        // container is skipped. Nested descendants at any depth are included as waypoints.
        Transform[] allWaypointTransforms = waypointContainer.GetComponentsInChildren<Transform>();
        var i = 0;
        waypoints = new Transform[allWaypointTransforms.Length - 1];
        for (var j = 0; j < allWaypointTransforms.Length; j++)
        {
            if (allWaypointTransforms[j] != waypointContainer.transform)
            {
                waypoints[i] = allWaypointTransforms[j];
                i++;
            }
        }
    }

    public virtual void NavigateTowardsWaypoint()
    {
        // The waypoint is moved to the car's height and converted into car space, where x points
        // right and z points forward.
        var relative = transform.InverseTransformPoint(new Vector3(waypoints[currentWaypoint].position.x, transform.position.y, waypoints[currentWaypoint].position.z));
        // wayPoint exposes the waypoint just passed, or the first one while the car is heading for
        // the first.
        if (currentWaypoint > 0)
        {
            wayPoint = waypoints[currentWaypoint - 1];
        }
        else
        {
            wayPoint = waypoints[currentWaypoint];
        }
        // Steer and torque come from the normalized offset. For example, relative (3, 0, 4) has
        // magnitude 5, giving steer 0.6 and torque 0.8 - 0.6 = 0.2.
        inputSteer = relative.x / relative.magnitude;
        if (Mathf.Abs(inputSteer) < 1f)
        {
            inputTorque = relative.z / relative.magnitude - Mathf.Abs(inputSteer);
        }
        else
        {
            inputTorque = 0;
        }
        // Within dist units the car targets the next waypoint. currentWaypoint wraps to 0, while
        // myWayPoint keeps counting past the wrap.
        if (relative.magnitude < dist)
        {
            currentWaypoint++;
            myWayPoint++;
            if (currentWaypoint >= waypoints.Length)
            {
                currentWaypoint = 0;
            }
        }
    }

    public virtual void Main() {}
}
