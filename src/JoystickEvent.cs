/*
 * Only holds a reference to the on-screen joystick, set by Program.
 */
using UnityEngine;

public class JoystickEvent : MonoBehaviour
{
    public EasyJoystick stick;
}
