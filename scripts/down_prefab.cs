/*
 * A passenger leaving the bus. Start picks a random point within x -10..9 and z -8..7 of the
 * target given by msg, a random walk speed and a delay of 1 to 28 frames. After that delay it
 * walks there at a random 0.11 to 0.25 units per frame, then idles and is destroyed 8 seconds
 * later.
 */
using System;
using UnityEngine;

[Serializable]
public class down_prefab : MonoBehaviour
{
    public Transform target_transform;
    private Vector3 target;
    private bool flag_destroy = false;
    private int start_buffer;
    private int i;

    public virtual void Start()
    {
        target = new Vector3(target_transform.position.x + UnityEngine.Random.Range(-10, 10), target_transform.position.y, target_transform.position.z + UnityEngine.Random.Range(-8, 8));
        animation["girl_walk"].speed = UnityEngine.Random.Range(0.8f, 1.6f);
        start_buffer = UnityEngine.Random.Range(1, 29);
        i = 0;
    }

    public virtual void Update()
    {
        transform.LookAt(target);
        if (i > start_buffer)
        {
            // Exact equality works because MoveTowards returns the target itself once it is within
            // one step.
            if (transform.position != target)
            {
                transform.position = Vector3.MoveTowards(transform.position, target, UnityEngine.Random.Range(0.11f, 0.25f));
                animation.CrossFade("girl_walk");
            }
            else
            {
                animation.CrossFade("idle");
                if (flag_destroy == false)
                {
                    flag_destroy = true;
                    destroy();
                }
            }
        }
        else
        {
            i = 1 + i;
        }
    }

    public virtual void destroy() => Destroy(gameObject, 8);

    public virtual void msg(Transform trans) => target_transform = trans;

    public virtual void Main() {}
}
