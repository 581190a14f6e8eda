using System;
using UnityEngine;

/// <summary>
/// The player's bus control, on the object tagged Player. busstop_controller disables it while the
/// bus stands at a stop.
/// </summary>
[Serializable]
public class CarControl : MonoBehaviour
{
    /// <summary>
    /// The two doors; passengers board at either, and leave and are watched at door 1.
    /// </summary>
    public Transform[] door_trans;
    /// <summary>
    /// The seated passengers, hidden and shown by busstop_controller.
    /// </summary>
    public GameObject passengers;
}
