/*
 * Runs a bath minigame. When a "Dog"-tagged collider enters the trigger, the bath coroutine hides
 * the player, moves the second camera to the bath view, shows the animal chosen by gameplay.count
 * and sets Bath. While Bath is set, Update shows the button for the current step and holds the
 * character in place. Each TakeBath call plays one step's clip and advances the shared counter it.
 * After the last step, the animal and character are staged for a success shot and the level
 * completes.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class bathDoorCube : MonoBehaviour
{
    public GameManager gm;
    /// <summary>
    /// Indexed by gameplay.count, so it needs an entry for every value that count can take.
    /// </summary>
    public GameObject[] bathAniml;

    [Space(1)]
    [Header("Bath Buttons")]
    public bool Bath;
    public GameObject[] Buttons;
    public AnimationClip[] Animations;
    public GameObject PlayerPosition;
    public GameObject MainCam;
    public GameObject Soap;
    public RuntimeAnimatorController SuccessAnimator;
    public GameObject SuccessPosition, BoySuccessPos;
    public GameObject SuccessPartical;

    /// <summary>
    /// Number of finished bath steps. It indexes both Buttons and Animations, so Animations needs
    /// at least Buttons.Length clips.
    /// </summary>
    int it;
    void OnTriggerEnter(Collider Other)
    {
        for (int i = 0; i < bathAniml.Length; i++)
        {
            bathAniml[i].SetActive(false);
        }
        Soap.SetActive(false);
        // The animals and soap are hidden for any collider, but only a Dog starts the bath.
        if (Other.gameObject.CompareTag("Dog"))
        {
            StartCoroutine(bath());
        }
    }
    private void Update()
    {
        if(Bath)
        {
            // When every step is done, the counter is reset and the minigame stops; for example,
            // with 3 buttons this happens once it reaches 3.
            if (it == Buttons.Length)
            {
                it = 0;
                Bath = false;
            }
            else
            {
                // Earlier buttons are not deactivated, so they stay visible as steps advance. The
                // player pose and disabled joystick are reapplied every frame.
                Buttons[it].SetActive(true);
                gm.playerchar.transform.position = PlayerPosition.transform.position;
                gm.playerchar.transform.rotation = PlayerPosition.transform.rotation;
                gm.playerchar.GetComponent<JoystickEvent>().stick.enable = false;
                gm.playerchar.SetActive(true);
            }
        }
    }
    IEnumerator bath()
    {
        gm.Player[gameplay.count].SetActive(false);
        gm.playerchar.SetActive(false);
        gm.SecCamera.GetComponent<VehicleCamera>().enabled = false;
        gm.SecCamera.transform.position = gm.Lvl5BathCube.transform.position;
        gm.SecCamera.transform.rotation = gm.Lvl5BathCube.transform.rotation;
        bathAniml[gameplay.count].SetActive(true);
        yield return new WaitForSeconds(0.1f);
        // A second Dog entry while the bath is still running completes the level directly.
        if (!Bath)
        {
            Bath = true;
            it = 0;
        }
        else
        {
            gm.levelcomplete();
        }
    }
    public void TakeBath()
    {
        StartCoroutine(TakeeBath());
    }

    IEnumerator TakeeBath()
    {
        // Saved so the step can be discarded if it changed during the wait.
        int step = it;
        gm.playerchar.GetComponent<Animator>().Play(Animations[it].name);
        // it advances only after this delay and once per step: a second press within 0.56 s
        // replays the same clip and is not counted.
        yield return new WaitForSeconds(0.56f);
        if (it != step)
        {
            yield break;
        }
        it++;
        if (it == Buttons.Length)
        {
            for (int i = 0; i < Buttons.Length; i++)
            {
                Buttons[i].SetActive(false);
            }
            gm.screenfadeout();
            yield return new WaitForSeconds(0.56f);
            bathAniml[gameplay.count].transform.position = SuccessPosition.transform.position;
            bathAniml[gameplay.count].transform.rotation = SuccessPosition.transform.rotation;
            gm.playerchar.transform.position = BoySuccessPos.transform.position;
            gm.playerchar.transform.LookAt(bathAniml[gameplay.count].transform.position);
            if (SuccessPartical)
            {
                SuccessPartical.SetActive(true);
            }
            yield return new WaitForSeconds(1f);
            MainCam.GetComponent<Animator>().enabled = true;
            MainCam.GetComponent<Animator>().runtimeAnimatorController=SuccessAnimator;
            yield return new WaitForSeconds(0.7f);
            gm.levelcomplete();
        }
        // Update resets it to 0 during the final waits, so after completion this hides the soap.
        if (it > 0)
        {
            Soap.SetActive(true);
        }
        else
        {
            Soap.SetActive(false);
        }
    }
}
