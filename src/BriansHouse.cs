/*
 * Only holds an array of drop-sound clips, which Program fills.
 */
using UnityEngine;

public class BriansHouse : MonoBehaviour
{
    public AudioClip[] dropSounds;
}
