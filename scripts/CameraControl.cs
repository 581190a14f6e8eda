using System;
using UnityEngine;

/// <summary>
/// Camera component on the main camera, looked up by busstop_controller.
/// </summary>
[Serializable]
public class CameraControl : MonoBehaviour
{
}
