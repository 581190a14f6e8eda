/*
 * A passenger waiting at a stop, which idles until the static bus_arrive is set. When inp_no
 * matches its station_no and horn is up, it walks toward door 0 or 1 of the player car, chosen at
 * random, at 0.15 units per frame and holds the car still. On reaching the door it increments the
 * shared pass_sit and destroys itself. Each passenger's Start resets the shared statics.
 */
using System;
using UnityEngine;

[Serializable]
public class controller : MonoBehaviour
{
    [NonSerialized]
    public static bool bus_arrive;
    private Transform door_target;
    public int station_no;
    [NonSerialized]
    public static int inp_no;
    [NonSerialized]
    public static int pass_sit;
    private CarControl car;

    public virtual void Start()
    {
        inp_no = 0;
        bus_arrive = false;
        pass_sit = 0;
        car = (CarControl)GameObject.FindGameObjectWithTag("Player").GetComponent("CarControl");
        door_target = car.door_trans[UnityEngine.Random.Range(0, 2)];
    }

    public virtual void Update()
    {
        if (bus_arrive == false)
        {
            animation.CrossFade("idle");
        }
        else
        {
            if (bus_arrive == true && inp_no == station_no && busstop_controller.horn == true)
            {
                transform.LookAt(door_target);
                transform.position = Vector3.MoveTowards(transform.position, door_target.position, 0.15f);
                car.rigidbody.velocity = Vector3.zero;
                animation.CrossFade("girl_walk");
                if (transform.position == door_target.position)
                {
                    pass_sit = pass_sit + 1;
                    DestroyObject(gameObject);
                }
            }
        }
    }

    public virtual void Main() {}
}
