/*
 * Trigger on a bus stop that sets the parent busstop_controller's back flag. This happens only
 * while an object tagged "playerback" stays inside, CarMain's speed_main is at most 1, and the
 * stop's front flag is already set.
 */
using System;
using UnityEngine;

[Serializable]
public class back_collider : MonoBehaviour
{
    public GameObject parent;
    private busstop_controller contrl;
    private CarControl car;

    public CarMain obj_script1;

    public virtual void Awake() {}

    public virtual void Start()
    {
        car = (CarControl)GameObject.FindGameObjectWithTag("Player").GetComponent("CarControl");
        contrl = (busstop_controller)parent.GetComponent("busstop_controller");
        obj_script1 = (CarMain)GameObject.FindGameObjectWithTag("main").GetComponent("CarMain");
    }

    public virtual void Update() {}

    public virtual void OnTriggerStay(Collider colinfo)
    {
        if (colinfo.gameObject.CompareTag("playerback") && obj_script1.speed_main <= 1)
        {
            if (contrl.front == true)
            {
                contrl.back = true;
            }
        }
    }

    public virtual void OnTriggerExit(Collider other)
    {
        // Leaving clears back regardless of speed or front, so the stop's parked check fails until
        // the rear re-enters.
        if (other.gameObject.CompareTag("playerback"))
        {
            contrl.back = false;
        }
    }

    public virtual void Main() {}
}
