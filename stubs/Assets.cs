// Stand-ins for two store assets: the on-screen joystick and the camera follow, which bathDoorCube turns off.
using UnityEngine;

public class EasyJoystick : MonoBehaviour
{
    public bool enable = true;
}

public class VehicleCamera : MonoBehaviour { }
