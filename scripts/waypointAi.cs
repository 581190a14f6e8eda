/*
 * Drives this object around a loop of scene markers. Start fills the waypoint array by name, so
 * slot n holds the object named Waypoint(n+1); for example, slot 9 holds Waypoint10. Every frame
 * Update turns the object toward waypoint[currentWaypoint] and moves it along its own forward
 * axis, at a speed scaled by how squarely it faces that marker. Only OnTriggerEnter changes the
 * target: a Waypoint-tagged contact steps the index by one, and Setwaypoint-tagged contacts jump
 * it to fixed slots. Update puts the index back to 0 when it equals the array length, which closes
 * the loop.
 */
using UnityEngine;

public class waypointAi : MonoBehaviour
{

    /// <summary>
    /// Index into waypoint of the marker being steered toward. It is serialized, so it starts at 0
    /// unless set in the inspector. Slots 0 to 82 are targets, and 83 appears only briefly, between
    /// the last step and the reset in Update.
    /// </summary>
    public int currentWaypoint;
    /// <summary>
    /// Start writes slots 0 through 82, so the serialized array needs at least 83 entries; the
    /// inspector value replaces the ten-slot initializer.
    /// </summary>
    public Transform[] waypoint = new Transform[10];// waypoint[0] = change name with name of gameObject waypoint (folder)
    //in the folder you must have the name of waypoints like (waypoint[0] = Waypoint1, waypoint[1] = Waypoint2] ,,,etc.
    // Lerp(10, 30, 0.3) is 10 + 20 × 0.3 = 16, the default that an inspector value replaces.
    public float acceleration = Mathf.Lerp(10, 30, 0.3f);
    /// <summary>
    /// Scales the per-frame Slerp fraction in nextWaypoint. Larger values turn faster, and a
    /// product of 1 or more in one frame snaps straight onto the target heading.
    /// </summary>
    public float rotationSpeed = 3.0f;
    

    /// <summary>
    /// Looks up all 83 markers once. GameObject.Find searches active objects by exact name, so
    /// renaming, disabling or deleting a marker changes what this finds.
    /// </summary>
    void Start()
    {
        // If no active object has this name, Find returns null and reading .transform throws,
        // which ends Start and leaves every later slot unfilled.
        waypoint[0] = GameObject.Find("Waypoint1").transform;
        waypoint[1] = GameObject.Find("Waypoint2").transform;
        waypoint[2] = GameObject.Find("Waypoint3").transform;
        waypoint[3] = GameObject.Find("Waypoint4").transform;
        waypoint[4] = GameObject.Find("Waypoint5").transform;
        waypoint[5] = GameObject.Find("Waypoint6").transform;
        waypoint[6] = GameObject.Find("Waypoint7").transform;
        waypoint[7] = GameObject.Find("Waypoint8").transform;
        waypoint[8] = GameObject.Find("Waypoint9").transform;
        waypoint[9] = GameObject.Find("Waypoint10").transform;

        // Writes from here on land past index 9. They only succeed when the array was resized as
        // the field requires; a ten-slot array throws IndexOutOfRangeException at this line.
        waypoint[10] = GameObject.Find("Waypoint11").transform;
        waypoint[11] = GameObject.Find("Waypoint12").transform;
        waypoint[12] = GameObject.Find("Waypoint13").transform;
        waypoint[13] = GameObject.Find("Waypoint14").transform;
        waypoint[14] = GameObject.Find("Waypoint15").transform;
        waypoint[15] = GameObject.Find("Waypoint16").transform;
        waypoint[16] = GameObject.Find("Waypoint17").transform;
        waypoint[17] = GameObject.Find("Waypoint18").transform;
        waypoint[18] = GameObject.Find("Waypoint19").transform;
        waypoint[19] = GameObject.Find("Waypoint20").transform;

        waypoint[20] = GameObject.Find("Waypoint21").transform;
        waypoint[21] = GameObject.Find("Waypoint22").transform;
        waypoint[22] = GameObject.Find("Waypoint23").transform;
        waypoint[23] = GameObject.Find("Waypoint24").transform;
        waypoint[24] = GameObject.Find("Waypoint25").transform;
        waypoint[25] = GameObject.Find("Waypoint26").transform;
        waypoint[26] = GameObject.Find("Waypoint27").transform;
        waypoint[27] = GameObject.Find("Waypoint28").transform;
        waypoint[28] = GameObject.Find("Waypoint29").transform;
        waypoint[29] = GameObject.Find("Waypoint30").transform;

        waypoint[30] = GameObject.Find("Waypoint31").transform;
        waypoint[31] = GameObject.Find("Waypoint32").transform;
        waypoint[32] = GameObject.Find("Waypoint33").transform;
        waypoint[33] = GameObject.Find("Waypoint34").transform;
        waypoint[34] = GameObject.Find("Waypoint35").transform;
        waypoint[35] = GameObject.Find("Waypoint36").transform;
        waypoint[36] = GameObject.Find("Waypoint37").transform;
        waypoint[37] = GameObject.Find("Waypoint38").transform;
        waypoint[38] = GameObject.Find("Waypoint39").transform;
        waypoint[39] = GameObject.Find("Waypoint40").transform;

        waypoint[40] = GameObject.Find("Waypoint41").transform;
        waypoint[41] = GameObject.Find("Waypoint42").transform;
        waypoint[42] = GameObject.Find("Waypoint43").transform;
        waypoint[43] = GameObject.Find("Waypoint44").transform;
        waypoint[44] = GameObject.Find("Waypoint45").transform;
        waypoint[45] = GameObject.Find("Waypoint46").transform;
        waypoint[46] = GameObject.Find("Waypoint47").transform;
        waypoint[47] = GameObject.Find("Waypoint48").transform;
        waypoint[48] = GameObject.Find("Waypoint49").transform;
        waypoint[49] = GameObject.Find("Waypoint50").transform;

        waypoint[50] = GameObject.Find("Waypoint51").transform;
        waypoint[51] = GameObject.Find("Waypoint52").transform;
        waypoint[52] = GameObject.Find("Waypoint53").transform;
        waypoint[53] = GameObject.Find("Waypoint54").transform;
        waypoint[54] = GameObject.Find("Waypoint55").transform;
        waypoint[55] = GameObject.Find("Waypoint56").transform;
        waypoint[56] = GameObject.Find("Waypoint57").transform;
        waypoint[57] = GameObject.Find("Waypoint58").transform;
        waypoint[58] = GameObject.Find("Waypoint59").transform;
        waypoint[59] = GameObject.Find("Waypoint60").transform;

        waypoint[60] = GameObject.Find("Waypoint61").transform;
        waypoint[61] = GameObject.Find("Waypoint62").transform;
        waypoint[62] = GameObject.Find("Waypoint63").transform;
        waypoint[63] = GameObject.Find("Waypoint64").transform;
        waypoint[64] = GameObject.Find("Waypoint65").transform;
        waypoint[65] = GameObject.Find("Waypoint66").transform;
        waypoint[66] = GameObject.Find("Waypoint67").transform;
        waypoint[67] = GameObject.Find("Waypoint68").transform;
        waypoint[68] = GameObject.Find("Waypoint69").transform;
        waypoint[69] = GameObject.Find("Waypoint70").transform;

        waypoint[70] = GameObject.Find("Waypoint71").transform;
        waypoint[71] = GameObject.Find("Waypoint72").transform;
        waypoint[72] = GameObject.Find("Waypoint73").transform;
        waypoint[73] = GameObject.Find("Waypoint74").transform;
        waypoint[74] = GameObject.Find("Waypoint75").transform;
        waypoint[75] = GameObject.Find("Waypoint76").transform;
        waypoint[76] = GameObject.Find("Waypoint77").transform;
        waypoint[77] = GameObject.Find("Waypoint78").transform;
        waypoint[78] = GameObject.Find("Waypoint79").transform;
        waypoint[79] = GameObject.Find("Waypoint80").transform;

        waypoint[80] = GameObject.Find("Waypoint81").transform;
        waypoint[81] = GameObject.Find("Waypoint82").transform;
        // Slot 82 is the last one filled, so 83 is the length at which the 82-to-83 step in
        // OnTriggerEnter meets the reset in Update.
        waypoint[82] = GameObject.Find("Waypoint83").transform;

    }
    /// <summary>
    /// Either resets the index or steers, never both in one frame, so the wrap costs one frame
    /// without movement.
    /// </summary>
    void Update()
    {
        // With 83 slots, a contact at index 82 sets 83. The next Update sees 83 == Length and sets
        // 0, and the frame after that heads for Waypoint1 again.
        if (currentWaypoint == waypoint.Length) //reach last waypoint reset vehicle position again to the first waypoint[0]
        {
            currentWaypoint = 0;

        }
        else
        {

            // Runs every frame with no contact needed, so the object keeps chasing the current
            // slot until a trigger changes it.
            nextWaypoint();
        }
    }


    /// <summary>
    /// Turns a little toward the current marker, then moves forward by an amount that shrinks as
    /// the heading error grows. It reads waypoint[currentWaypoint], so the index must point at a
    /// filled slot.
    /// </summary>
    void nextWaypoint()
    {

        // LookRotation gives the orientation whose forward axis points from this object to the
        // marker, with world up as the up hint.
        Quaternion targetrotation = Quaternion.LookRotation(waypoint[currentWaypoint].position - transform.position);
        // The fraction is per frame. At 60 frames per second deltaTime is about 0.0167, and times
        // 3 that gives 0.05, so each frame closes about 5% of the remaining angle: fast when far
        // off, slow when nearly aligned.
        transform.rotation = Quaternion.Slerp(transform.rotation, targetrotation, Time.deltaTime * rotationSpeed);
        // Get the Forward axis
        Vector3 relativeWaypointPosition = waypoint[currentWaypoint].position - transform.position;

        // Both vectors have length 1, so this is the cosine of the heading error: 1 when facing
        // the marker, 0.5 at 60 degrees, 0 at 90, and negative when the marker is behind. A zero
        // offset normalizes to the zero vector, giving 0.
        var val = Vector3.Dot(relativeWaypointPosition.normalized, transform.forward);

        // With the default acceleration of 16 and val 0.5 this is 8 units per second. A marker
        // behind gives a negative speed, so the object backs up while it turns.
        float valspeed = acceleration * val;
        // Translate defaults to the object's own space, so z is its forward axis; at deltaTime
        // 0.02 and speed 8 it moves 0.16 units this frame.
        transform.Translate(0, 0, Time.deltaTime * valspeed); // this allow the vehicle move to the next waypoint		



    }
    /// <summary>
    /// Unity calls this when a trigger overlap with another collider begins. It is the only code
    /// that moves currentWaypoint forward or makes it jump.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {

        // Any Waypoint-tagged object counts, not only waypoint[currentWaypoint], so touching a
        // marker other than the target still advances the index by one.
        if (other.collider.gameObject.tag == "Waypoint")
        {


            // One else-if chain: each contact moves the index on by one.
            if (currentWaypoint == 0)
            {

                currentWaypoint = 1;

            }
            else if (currentWaypoint == 1)
            {
                currentWaypoint = 2;
            }
            else if (currentWaypoint == 2)
            {
                currentWaypoint = 3;
            }
            else if (currentWaypoint == 3)
            {
                currentWaypoint = 4;
            }
            else if (currentWaypoint == 4)
            {
                currentWaypoint = 5;
            }
            else if (currentWaypoint == 5)
            {
                currentWaypoint = 6;
            }
            else if (currentWaypoint == 6)
            {
                currentWaypoint = 7;
            }
            else if (currentWaypoint == 7)
            {
                currentWaypoint = 8;
            }
            else if (currentWaypoint == 8)
            {
                currentWaypoint = 9;
            }
            else if (currentWaypoint == 9)
            {
                // Setwaypoint1 parks the index at 9, so this is the step taken on the first
                // Waypoint contact after that jump.
                currentWaypoint = 10;
            }
            else if (currentWaypoint == 10)
            {
                currentWaypoint = 11;
            }
            else if (currentWaypoint == 11)
            {
                currentWaypoint = 12;
            }
            else if (currentWaypoint == 12)
            {
                currentWaypoint = 13;
            }
            else if (currentWaypoint == 13)
            {
                currentWaypoint = 14;
            }
            else if (currentWaypoint == 14)
            {
                currentWaypoint = 15;
            }
            else if (currentWaypoint == 15)
            {
                currentWaypoint = 16;
            }
            else if (currentWaypoint == 16)
            {
                currentWaypoint = 17;
            }
            else if (currentWaypoint == 17)
            {
                currentWaypoint = 18;
            }
            else if (currentWaypoint == 18)
            {
                currentWaypoint = 19;
            }
            else if (currentWaypoint == 19)
            {
                currentWaypoint = 20;
            }
            else if (currentWaypoint == 20)
            {
                currentWaypoint = 21;
            }
            else if (currentWaypoint == 21)
            {
                currentWaypoint = 22;
            }
            else if (currentWaypoint == 22)
            {
                currentWaypoint = 23;
            }
            else if (currentWaypoint == 23)
            {
                currentWaypoint = 24;
            }
            else if (currentWaypoint == 24)
            {
                currentWaypoint = 25;
            }
            else if (currentWaypoint == 25)
            {
                currentWaypoint = 26;
            }
            else if (currentWaypoint == 26)
            {
                currentWaypoint = 27;
            }
            else if (currentWaypoint == 27)
            {
                currentWaypoint = 28;
            }
            else if (currentWaypoint == 28)
            {
                currentWaypoint = 29;
            }
            else if (currentWaypoint == 29)
            {
                currentWaypoint = 30;
            }

            else if (currentWaypoint == 30)
            {
                currentWaypoint = 31;
            }
            else if (currentWaypoint == 31)
            {
                currentWaypoint = 32;
            }
            else if (currentWaypoint == 32)
            {
                currentWaypoint = 33;
            }
            else if (currentWaypoint == 33)
            {
                currentWaypoint = 34;
            }
            else if (currentWaypoint == 34)
            {
                currentWaypoint = 35;
            }
            else if (currentWaypoint == 35)
            {
                currentWaypoint = 36;
            }
            else if (currentWaypoint == 36)
            {
                currentWaypoint = 37;
            }
            else if (currentWaypoint == 37)
            {
                currentWaypoint = 38;
            }
            else if (currentWaypoint == 38)
            {
                currentWaypoint = 39;
            }
            else if (currentWaypoint == 39)
            {
                currentWaypoint = 40;
            }
            else if (currentWaypoint == 40)
            {
                currentWaypoint = 41;
            }
            else if (currentWaypoint == 41)
            {
                currentWaypoint = 42;
            }
            else if (currentWaypoint == 42)
            {
                currentWaypoint = 43;
            }
            else if (currentWaypoint == 43)
            {
                currentWaypoint = 44;
            }
            else if (currentWaypoint == 44)
            {
                currentWaypoint = 45;
            }

            else if (currentWaypoint == 45)
            {
                currentWaypoint = 46;
            }
            else if (currentWaypoint == 46)
            {
                currentWaypoint = 47;
            }
            else if (currentWaypoint == 47)
            {
                currentWaypoint = 48;
            }
            else if (currentWaypoint == 48)
            {
                currentWaypoint = 49;
            }
            else if (currentWaypoint == 49)
            {
                currentWaypoint = 50;
            }
            else if (currentWaypoint == 50)
            {
                currentWaypoint = 51;
            }
            else if (currentWaypoint == 51)
            {
                currentWaypoint = 52;
            }
            else if (currentWaypoint == 52)
            {
                currentWaypoint = 53;
            }
            else if (currentWaypoint == 53)
            {
                currentWaypoint = 54;
            }
            else if (currentWaypoint == 54)
            {
                currentWaypoint = 55;
            }
            else if (currentWaypoint == 55)
            {
                currentWaypoint = 56;
            }
            else if (currentWaypoint == 56)
            {
                currentWaypoint = 57;
            }
            else if (currentWaypoint == 57)
            {
                currentWaypoint = 58;
            }
            else if (currentWaypoint == 58)
            {
                currentWaypoint = 59;
            }
            else if (currentWaypoint == 59)
            {
                currentWaypoint = 60;
            }

            else if (currentWaypoint == 60)
            {
                currentWaypoint = 61;
            }
            else if (currentWaypoint == 61)
            {
                currentWaypoint = 62;
            }
            else if (currentWaypoint == 62)
            {
                currentWaypoint = 63;
            }
            else if (currentWaypoint == 63)
            {
                currentWaypoint = 64;
            }
            else if (currentWaypoint == 64)
            {
                // Setwaypoint7 sets 64, so after that jump the next Waypoint contact lands here
                // and targets slot 65, which holds Waypoint66.
                currentWaypoint = 65;
            }
            else if (currentWaypoint == 65)
            {
                currentWaypoint = 66;
            }
            else if (currentWaypoint == 66)
            {
                currentWaypoint = 67;
            }
            else if (currentWaypoint == 67)
            {
                currentWaypoint = 68;
            }
            else if (currentWaypoint == 68)
            {
                currentWaypoint = 69;
            }
            else if (currentWaypoint == 69)
            {
                currentWaypoint = 70;
            }
            else if (currentWaypoint == 70)
            {
                currentWaypoint = 71;
            }
            else if (currentWaypoint == 71)
            {
                currentWaypoint = 72;
            }
            else if (currentWaypoint == 72)
            {
                currentWaypoint = 73;
            }
            else if (currentWaypoint == 73)
            {
                currentWaypoint = 74;
            }
            else if (currentWaypoint == 74)
            {
                currentWaypoint = 75;
            }
            else if (currentWaypoint == 75)
            {
                currentWaypoint = 76;
            }
            else if (currentWaypoint == 76)
            {
                currentWaypoint = 77;
            }
            else if (currentWaypoint == 77)
            {
                currentWaypoint = 78;
            }
            else if (currentWaypoint == 78)
            {
                currentWaypoint = 79;
            }
            else if (currentWaypoint == 79)
            {
                currentWaypoint = 80;
            }
            else if (currentWaypoint == 80)
            {
                currentWaypoint = 81;
            }
            else if (currentWaypoint == 81)
            {
                currentWaypoint = 82;
            }
            else if (currentWaypoint == 82)
            {
                // Steps from the last filled slot to 83, one past it. Nothing steers toward slot
                // 83, because the reset to 0 happens in Update.
                currentWaypoint = 83;
            }
            else if (currentWaypoint == 83)
            {
                // Covers a further Waypoint contact that arrives before Update has reset the
                // index, so 83 wraps to 0 here as well. Any index outside 0 to 83 matches no
                // branch and stays as it is.
                currentWaypoint = 0;
            }
        }




        // A GameObject has a single tag, so on one contact at most one of these checks or the
        // Waypoint branch above can match. Each jump replaces the index outright instead of
        // stepping it.
        if (other.gameObject.tag == "Setwaypoint1")
        {
            // Slot 9 holds Waypoint10, so the object turns toward that marker at once, and the
            // next Waypoint contact steps from 9 to 10.
            currentWaypoint = 9;
        }
        if (other.collider.gameObject.tag == "Setwaypoint2")
        {
            // Jumps to slot 15, which holds Waypoint16, whatever the index was, so markers are
            // skipped or repeated depending on the current value.
            currentWaypoint = 15;
        }
        if (other.collider.gameObject.tag == "Setwaypoint3")
        {
            // Slot 17 holds Waypoint18; coming from index 12, for example, this skips slots 13 to
            // 16.
            currentWaypoint = 17;
        }
        if (other.collider.gameObject.tag == "Setwaypoint4")
        {
            // Slot 11 holds Waypoint12 and lies before the Setwaypoint2 and Setwaypoint3 targets,
            // so from a higher index this sends the object back along the chain.
            currentWaypoint = 11;
        }
        if (other.collider.gameObject.tag == "Setwaypoint5")
        {
            // Slot 20 holds Waypoint21; from here the stepping chain carries on 21, 22 and so on.
            currentWaypoint = 20;
        }

        if (other.collider.gameObject.tag == "Setwaypoint6")
        {
            // Slot 31 holds Waypoint32, one past the Setwaypoint8 target of 30, so those two
            // markers lead to adjacent slots.
            currentWaypoint = 31;
        }

        if (other.collider.gameObject.tag == "Setwaypoint7")
        {
            // Slot 64 holds Waypoint65 and is the largest jump target; coming from index 31, this
            // passes over slots 32 to 63.
            currentWaypoint = 64;
        }

        if (other.collider.gameObject.tag == "Setwaypoint8")
        {
            // Slot 30 holds Waypoint31, so the next Waypoint contact moves the index to 31, the
            // same slot Setwaypoint6 sets directly.
            currentWaypoint = 30;
        }





    }
}
