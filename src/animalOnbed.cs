/*
 * Ends a level when the player walks into this trigger, by running a timed coroutine that drives
 * the GameManager. On level 1 it hides the first child, fades, shows the room cage with the
 * current animal, and completes the level. On levels 3 and 7 it hides the second child, moves the
 * player to the pose of the level's first child, fades, and completes the level. Both branches
 * then hide the bedroom cube.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class animalOnbed : MonoBehaviour
{
    public GameManager gm;
    public GameObject roomCage;
    // Start is called before the first frame update
    void Start()
    {
        // The cage is hidden at start so the level 1 branch can reveal it after the fade.
        roomCage.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
       
    }
    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("Player"))
        {
            // Each entry by a Player-tagged object starts a new coroutine, so entering more than
            // once runs the sequence again.
            StartCoroutine(animlDrop());
        }
    }
    IEnumerator animlDrop()
    {
        gm.playerchar.transform.rotation = gm.bedromcube.transform.rotation;
        if (gm.Lvl == 1)
        {
           

            transform.GetChild(0).gameObject.SetActive(false);
            gm.playerchar.transform.rotation = gm.bedromcube.transform.rotation;
            gm.screenfadeout();
            yield return new WaitForSeconds(1f);
            roomCage.SetActive(true);
            // gameplay.count indexes both this array and gm.Player, so it must be in range for
            // each one.
            gm.AnimalInappONCagehouse[gameplay.count].SetActive(true);
            gm.Joystick.SetActive(false);
            gm.cageInHand.SetActive(false);
            gm.playerchar.GetComponent<UseIK>().isHandIK = false;
            gm.levelcomplete();
            yield return new WaitForSeconds(0.5f);
            gm.bedromcube.SetActive(false);

        }

        if (gm.Lvl == 3 || gm.Lvl == 7)
        {
            transform.GetChild(1).gameObject.SetActive(false);
            // The Levels entry is chosen by gm.level, not by gm.Lvl, which picks the branch.
            gm.playerchar.transform.position = gm.Levels[gm.level].transform.GetChild(0).position;
            gm.playerchar.transform.rotation = gm.Levels[gm.level].transform.GetChild(0).rotation;
            yield return new WaitForSeconds(1f);
            gm.screenfadeout();
            gm.Joystick.SetActive(false);
            gm.playerchar.GetComponent<UseIK>().isHandIK = false;
            gm.playerchar.transform.GetChild(1).gameObject.SetActive(false);
            if (gameplay.count == 0)
            {
                
                gm.Player[gameplay.count].GetComponent<Animation>().Play("start & End Eating");
            }
           
            yield return new WaitForSeconds(2f);
            gm.levelcomplete();
            yield return new WaitForSeconds(0.5f);
            gm.bedromcube.SetActive(false);
        }
      

    }
}
