// The start: builds what the scene would hold, wires the inspector fields and plays one level as the engine would.
using System;
using System.Linq;
using UnityEngine;

public class Program
{
    /// <summary>
    /// These are static so Main and the tests can read the built scene after Build returns. Each
    /// Build overwrites them.
    /// </summary>
    public static GameManager gm;
    public static animalOnbed bed;
    public static bathDoorCube bath;
    public static GameObject cup;
    public static Collider ball, dog;

    /// <summary>
    /// Creates a named object at x, with y and z left at 0, optionally under parent. Its active
    /// flag is set last.
    /// </summary>
    static GameObject Make(string name, float x = 0, GameObject parent = null, bool active = true)
    {
        var g = new GameObject(name);
        g.transform.position = new Vector3 { x = x };
        // This uses the engine's bool conversion, so a null parent simply skips parenting.
        if (parent)
            g.transform.parent = parent.transform;
        g.SetActive(active);
        return g;
    }

    /// <summary>
    /// Makes three objects named name0 to name2 at x 0, 1 and 2, one per animal, so the animal
    /// index must be 0, 1 or 2.
    /// </summary>
    static GameObject[] Many(string name, bool active = true) =>
        Enumerable.Range(0, 3).Select(i => Make(name + i, i, null, active)).ToArray();

    /// <summary>
    /// Makes three assets named name0 to name2, for example Wash0, Wash1 and Wash2.
    /// </summary>
    static T[] Clips<T>(string name) where T : UnityEngine.Object, new() =>
        Enumerable.Range(0, 3).Select(i => new T { name = name + i }).ToArray();

    // Builds the scene and calls Start where a script has one.
    public static void Build(int level, int animal)
    {
        gm = Make("GameManager").AddComponent<GameManager>();
        gm.Lvl = level;
        // This field is static, so it outlives this scene and is shared by every script that reads
        // gameplay.count.
        gameplay.count = animal;
        gm.Joystick = Make("Joystick");
        var player = gm.playerchar = Make("Player");
        player.tag = "Player";
        player.AddComponent<UseIK>().isHandIK = true;
        player.AddComponent<Animator>();
        player.AddComponent<Collider>();
        player.AddComponent<JoystickEvent>().stick = gm.Joystick.AddComponent<EasyJoystick>();
        Make("Hand", 0, player);
        Make("Basket", 0, player);
        gm.bedromcube = Make("BedRoomCube");
        gm.cageInHand = Make("CageInHand");
        gm.SecCamera = Make("SecCamera");
        gm.SecCamera.AddComponent<VehicleCamera>();
        gm.Lvl5BathCube = Make("BathView", 50);
        gm.AnimalInappONCagehouse = Many("CagedAnimal", false);
        gm.Player = Many("Animal");
        foreach (var a in gm.Player)
            a.AddComponent<Animation>();
        // Makes seven levels, where Level i has a StartPoint child at x = 10·i. Level 3's start
        // point therefore sits at x = 30, the player position the tests expect after level 3.
        gm.Levels = Enumerable.Range(1, 7).Select(i => { var l = Make("Level" + i); Make("StartPoint", 10 * i, l); return l; }).ToArray();
        // The fade screen and completion panel start hidden, so the final report lists
        // LevelComplete only if something shows it.
        gm.screenfade = Make("FadeScreen", 0, null, false);
        gm.levelcompletePanel = Make("LevelComplete", 0, null, false);
        gm.firebase = Make("Firebase").AddComponent<firebase>();

        bed = Make("Bed").AddComponent<animalOnbed>();
        bed.gm = gm;
        Make("BedCover", 0, bed.gameObject);
        Make("BedPillow", 0, bed.gameObject);
        bed.roomCage = Make("RoomCage");

        bath = Make("BathDoor").AddComponent<bathDoorCube>();
        bath.gm = gm;
        bath.bathAniml = Many("BathAnimal");
        bath.Buttons = Many("Button", false);
        bath.Animations = Clips<AnimationClip>("Wash");
        bath.PlayerPosition = Make("PlayerPosition", 20);
        bath.MainCam = Make("MainCam");
        // The main camera's animator starts disabled and has no controller.
        bath.MainCam.AddComponent<Animator>().enabled = false;
        bath.Soap = Make("Soap");
        bath.SuccessAnimator = new RuntimeAnimatorController { name = "Success" };
        bath.SuccessPosition = Make("SuccessPosition", 30);
        bath.BoySuccessPos = Make("BoySuccessPos", 31);

        Make("BriansHouse").AddComponent<BriansHouse>().dropSounds = Clips<AudioClip>("Drop");
        cup = Make("Cup", 5);
        cup.AddComponent<Collider>();
        cup.AddComponent<Rigidbody>();
        cup.AddComponent<Pickupable>();
        ball = Make("Ball").AddComponent<Collider>();
        dog = Make("Dog").AddComponent<Collider>();
        dog.gameObject.tag = "Dog";
        // Start runs only after every field above is set. The other scripts built here get no
        // Start call.
        foreach (var g in new[] { bed.gameObject, cup, gm.firebase.gameObject })
            g.SendMessage("Start");
    }

    /// <summary>
    /// Steps 0.02 s frames from the current clock, which is never reset. Run(2) is about 100 frames
    /// however much time earlier runs used.
    /// </summary>
    public static void Run(float seconds)
    {
        for (float end = Time.time + seconds; Time.time < end;)
            Time.Frame(0.02f);
    }

    public static void Main(string[] args)
    {
        // args are the level number and the animal index. Non-numeric text makes int.Parse throw.
        Build(int.Parse(args[0]), int.Parse(args[1]));
        // The cup collides twice, once before and once after a 2 s wait.
        cup.SendMessage("OnCollisionEnter");
        Run(2);
        cup.SendMessage("OnCollisionEnter");
        if (gm.Lvl == 5)
        {
            // An untagged collider enters first, then the one tagged Dog.
            bath.gameObject.SendMessage("OnTriggerEnter", ball);
            bath.gameObject.SendMessage("OnTriggerEnter", dog);
            foreach (var button in bath.Buttons)
            {
                // Waits 0.6 s before each button and calls TakeBath only if that button is showing
                // by then.
                Run(0.6f);
                if (button.activeSelf)
                    bath.TakeBath();
            }
        }
        else
        {
            // The untagged ball enters first, then the player's collider.
            bed.gameObject.SendMessage("OnTriggerEnter", ball);
            bed.gameObject.SendMessage("OnTriggerEnter", gm.playerchar.GetComponent<Collider>());
        }
        // Four more seconds let pending coroutines finish before the report.
        Run(4);

        // These are the objects whose visibility is reported. Indexing by the animal means an
        // index above 2 throws here.
        var seen = new[] { bed.roomCage, gm.AnimalInappONCagehouse[gameplay.count], bath.Soap, gm.bedromcube, gm.levelcompletePanel };
        Console.WriteLine("shown: " + string.Join(", ", seen.Concat(bath.Buttons).Where(g => g.activeSelf).Select(g => g.name)));
        Console.WriteLine("player at " + gm.playerchar.transform.position + ", hand IK " + gm.playerchar.GetComponent<UseIK>().isHandIK);
        Console.WriteLine("second camera at " + gm.SecCamera.transform.position + ", MainCam runs "
            + bath.MainCam.GetComponent<Animator>().runtimeAnimatorController?.name);
    }
}
