using UnityEngine;

public class GameManager : MonoBehaviour
{
    public GameObject playerchar, bedromcube, Joystick, cageInHand, SecCamera, Lvl5BathCube;
    public GameObject[] AnimalInappONCagehouse, Levels, Player;
    public GameObject screenfade, levelcompletePanel;
    public firebase firebase;
    // The level number: 1, 3 and 7 are bed levels, 5 is the bath.
    public int Lvl;

    // Index of the level in Levels.
    public int level
    {
        get { return Lvl - 1; }
    }

    public void screenfadeout()
    {
        screenfade.SetActive(true);
    }

    public void levelcomplete()
    {
        levelcompletePanel.SetActive(true);
        firebase.LevelupEvent(Lvl);
    }
}
