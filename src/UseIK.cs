/*
 * Only holds a hand IK flag, which Program sets true on the player.
 */
using UnityEngine;

public class UseIK : MonoBehaviour
{
    public bool isHandIK;
}
