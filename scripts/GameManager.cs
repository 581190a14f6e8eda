using System;
using UnityEngine;

/// <summary>
/// Sound and music settings shared by every scene. AudioPause reads both each frame; main_menu
/// writes isMusicMute.
/// </summary>
[Serializable]
public class GameManager : MonoBehaviour
{
    [NonSerialized]
    public static bool isSoundMute;
    [NonSerialized]
    public static bool isMusicMute;
}
