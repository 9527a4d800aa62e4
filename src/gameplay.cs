using UnityEngine;

public class gameplay : MonoBehaviour
{
    // The animal the player chose: indexes Player, AnimalInappONCagehouse and bathAniml.
    public static int count;
}
