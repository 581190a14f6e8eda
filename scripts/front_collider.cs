/*
 * Trigger at the front of a bus stop. It sets the parent busstop_controller's front flag while an
 * object tagged "playerfront" stays inside with CarMain's speed_main at most 1, and clears the
 * flag when that object leaves. back_collider records back only after this has set front.
 */
using System;
using UnityEngine;

[Serializable]
public class front_collider : MonoBehaviour
{
    public GameObject parent;
    private busstop_controller contrl;
    private CarControl car;

    private CarMain obj_script;

    public virtual void Start()
    {
        car = (CarControl)GameObject.FindGameObjectWithTag("Player").GetComponent("CarControl");
        contrl = (busstop_controller)parent.GetComponent("busstop_controller");
        obj_script = (CarMain)GameObject.FindGameObjectWithTag("main").GetComponent("CarMain");
    }

    public virtual void Update() {}

    public virtual void OnTriggerStay(Collider colinfo)
    {
        if (colinfo.gameObject.CompareTag("playerfront") && obj_script.speed_main <= 1)
        {
            contrl.front = true;
        }
    }

    public virtual void OnTriggerExit(Collider other)
    {
        if (other.gameObject.CompareTag("playerfront"))
        {
            contrl.front = false;
        }
    }

    public virtual void Main() {}
}
