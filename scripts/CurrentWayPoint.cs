using UnityEngine;

public class CurrentWayPoint : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    /// <summary>
    /// Unity calls this when a collider enters this trigger; nothing happens yet.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
    }
}
