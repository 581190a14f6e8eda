/*
 * Runs one bus stop. Once the front and back triggers both report the bus in place, it stops and
 * disables the car, hides next and prev, and switches from the follow camera to the stop camera. A
 * pickup stop (up) points the static controller state at this stop. Waiting passengers then walk
 * to the door and count themselves in pass_sit. After sit_pass_quantity have boarded, play resumes
 * 3 seconds later. A drop-off stop (down) spawns walkers and resumes after 8 seconds, ending the
 * level when there is no next_stop.
 */
using System;
using UnityEngine;
using System.Collections;

[Serializable]
public class busstop_controller : MonoBehaviour
{
    public int level_no;
    public bool front = false;
    public bool back = false;
    private bool flag = false;
    private CarControl car;
    public GameObject child;
    public bool up = false;
    public bool down = false;
    public int down_quantity;
    private Transform down_create_trans;
    public Transform down_target_trans;
    public GameObject[] down_prefab;
    public bool do_bus_empty;
    public int bs_no;
    public GameObject next;
    public GameObject prev;
    public GameObject next_stop;
    public int sit_pass_quantity;
    private bool flag_sit_pass = false;
    private GameObject player_obj;
    private CameraControl cam;
    private CamSmoothFollow follow_cam;
    private CamSmoothMine stop_cam;
    [NonSerialized]
    public static bool horn = false;
    private GameObject enable_passenger;
    public CarMain main_obj;

    public virtual void Start()
    {
        player_obj = GameObject.FindGameObjectWithTag("Player");
        car = (CarControl)player_obj.GetComponent("CarControl");
        cam = (CameraControl)Camera.main.GetComponent("CameraControl");
        follow_cam = (CamSmoothFollow)Camera.main.GetComponent("CamSmoothFollow");
        stop_cam = (CamSmoothMine)Camera.main.GetComponent("CamSmoothMine");
        flag_sit_pass = false;
        horn = false;
        // Drop-off walkers spawn near car door 1. The car's passengers object is hidden here,
        // shown once a pickup completes, and hidden again 2 seconds into a drop-off.
        down_create_trans = car.door_trans[1];
        enable_passenger = car.passengers;
        if (enable_passenger != null)
        {
            enable_passenger.SetActive(false);
        }
        main_obj = (CarMain)GameObject.FindGameObjectWithTag("main").GetComponent("CarMain");
    }

    public virtual void Update()
    {
        // flag makes arrival handling run once, and nothing here resets it, so each stop handles a
        // single arrival.
        if (front == true && back == true && flag == false)
        {
            car.rigidbody.velocity = Vector3.zero;
            flag = true;
            child.SetActive(false);
            car.enabled = false;
            next.SetActive(false);
            prev.SetActive(false);
            stop_cam.enabled = true;
            follow_cam.enabled = false;
            if (up == true)
            {
                // Only passengers whose station_no equals bs_no start walking, and pass_sit
                // restarts from zero for this stop.
                controller.pass_sit = 0;
                controller.bus_arrive = true;
                controller.inp_no = bs_no;
                flag_sit_pass = true;
            }
            if (down == true)
            {
                StartCoroutine(generate_passenger());
            }
            StartCoroutine(true_horn());
            // Only drop-off stops schedule a resume here; pickup stops resume from the pass_sit
            // check below.
            if (down == true)
            {
                StartCoroutine(active_game());
            }
        }
        // This is checked every frame. With sit_pass_quantity 3, it fires when the third passenger
        // reaches the door; with 0, it fires on the first frame after arrival.
        if (controller.pass_sit >= sit_pass_quantity && flag_sit_pass == true)
        {
            flag_sit_pass = false;
            controller.pass_sit = 0;
            if (enable_passenger != null)
            {
                enable_passenger.SetActive(true);
            }
            StartCoroutine(active_game1());
        }
    }

    public virtual IEnumerator active_game()
    {
        yield return new WaitForSeconds(8);
        next.SetActive(true);
        prev.SetActive(true);
        car.enabled = true;
        car.rigidbody.velocity = Vector3.zero;
        controller.bus_arrive = false;
        if (next_stop != null)
        {
            next_stop.SetActive(true);
        }
        else
        {
            // When a drop-off stop has no next_stop, it marks the level as successful.
            main_obj.level_successful = true;
        }
        horn = false;
        stop_cam.enabled = false;
        follow_cam.enabled = true;
    }

    public virtual IEnumerator active_game1()
    {
        // Lowers horn at 2 seconds, which closes the doors through play_animation, and re-enables
        // the car at 3 seconds. Unlike active_game, it never sets level_successful.
        yield return new WaitForSeconds(2);
        horn = false;
        yield return new WaitForSeconds(1);
        next.SetActive(true);
        prev.SetActive(true);
        car.enabled = true;
        car.rigidbody.velocity = Vector3.zero;
        controller.bus_arrive = false;
        if (next_stop != null)
        {
            next_stop.SetActive(true);
        }
        stop_cam.enabled = false;
        follow_cam.enabled = true;
    }

    public virtual IEnumerator generate_passenger()
    {
        var i = 1;
        yield return new WaitForSeconds(2);
        if (enable_passenger != null)
        {
            enable_passenger.SetActive(false);
        }
        while (i <= down_quantity)
        {
            // The int Random.Range(0, 2) returns 0 or 1, so only the first two prefabs are used,
            // and the x offset is an integer from -5 to 4. SendMessage runs before the new
            // object's Start, so down_prefab has its target when Start reads it.
            var go = (GameObject)Instantiate(down_prefab[UnityEngine.Random.Range(0, 2)], new Vector3(down_create_trans.position.x + UnityEngine.Random.Range(-5, 5), down_create_trans.position.y, down_create_trans.position.z), Quaternion.identity);
            go.SendMessage("msg", down_target_trans);
            i++;
        }
    }

    public virtual IEnumerator true_horn()
    {
        yield return new WaitForSeconds(1);
        horn = true;
    }

    public virtual void Main() {}
}
