using System;
using UnityEngine;
using System.Collections;

[Serializable]
public class game_controller : MonoBehaviour
{
    public AudioClip crash_sound;
    public GameObject xp_crash_obj;
    public Transform crash_pos;
    public int level_xp;
    private bool crash_blocked = false;

    public virtual void Start()
    {
        var obj_script = (CarMain)GameObject.FindGameObjectWithTag("main").GetComponent("CarMain");
        level_xp = obj_script.this_level_xp;
    }

    public virtual void Update() {}

    /// <summary>
    /// A building costs 20 and traffic 50, and crash_blocked blocks these for 1.5 s; a blocked one
    /// only plays the crash sound. Only the crash that sets the block starts make_false, so no older
    /// timer lifts a newer block. Any other non-Player trigger costs 1 each time, even while blocked.
    /// </summary>
    public virtual void OnTriggerEnter(Collider other)
    {
        if (crash_blocked == false && other.gameObject.CompareTag("building"))
        {
            level_xp = level_xp - 20;
            var xp = (GameObject)Instantiate(xp_crash_obj, crash_pos.position, crash_pos.rotation);
            xp.SendMessage("msg", 20);
            // Parented to the bus so the popup moves with it.
            xp.transform.parent = transform;
            audio.PlayOneShot(crash_sound, 1);
            crash_blocked = true;
            StartCoroutine(make_false());
        }
        else if (crash_blocked == false && other.gameObject.CompareTag("traffic"))
        {
            level_xp = level_xp - 50;
            var xp = (GameObject)Instantiate(xp_crash_obj, crash_pos.position, crash_pos.rotation);
            xp.SendMessage("msg", 50);
            xp.transform.parent = transform;
            audio.PlayOneShot(crash_sound, 1);
            crash_blocked = true;
            StartCoroutine(make_false());
        }
        else if (other.gameObject.CompareTag("traffic") || other.gameObject.CompareTag("building"))
        {
            if (!audio.isPlaying)
            {
                audio.PlayOneShot(crash_sound, 1);
            }
        }
        else if (!other.gameObject.CompareTag("Player"))
        {
            level_xp = level_xp - 1;
        }
    }

    public virtual IEnumerator make_false()
    {
        yield return new WaitForSeconds(1.5f);
        crash_blocked = false;
    }

    public virtual void Main() {}
}
