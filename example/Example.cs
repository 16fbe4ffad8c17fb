// Does Unity's part and no more: builds the game screen's objects as its scene holds them, runs
// frames, and passes typed lines on as outside events (touch X Y PHASE, login vk, login fb).
using System;
using System.Globalization;
using System.Linq;
using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;

public static class Example
{
    /// <summary>
    /// Shared by the tile's layer and the handler's mask 1 &lt;&lt; 8 = 256; a raycast hits a
    /// collider only when its layer bit is in that mask.
    /// </summary>
    public const int TouchLayer = 8;
    /// <summary>
    /// Each frame sets Time.deltaTime to 1/30 s, so RunFrames(60) lets two seconds of coroutine
    /// waits pass.
    /// </summary>
    const float FrameTime = 1f / 30f;

    public static void Main(string[] args)
    {
        // Must be set before BuildScene, because GamePlayController reads the level in its Awake
        // as soon as it is added; a non-numeric argument makes int.Parse throw.
        Contance.NUMBER_LEVEL = args.Length > 0 ? int.Parse(args[0]) : 1;
        BuildScene();
        // One frame calls Start on every active script before the first print.
        RunFrames(1);
        Print();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            // The pixel coordinates are parsed with the invariant culture, so "12.5" reads the
            // same in any locale. The phase name ignores case, so "began" works. A bad number or
            // phase throws and ends the loop.
            if (words.Length == 4 && words[0] == "touch")
                Input.touches = new[] { new Touch { position = new Vector2(float.Parse(words[1], CultureInfo.InvariantCulture), float.Parse(words[2], CultureInfo.InvariantCulture)), phase = Enum.Parse<TouchPhase>(words[3], true) } };
            else if (line.Trim() == "login vk")
                Singleton<VkontakteManager>.Instance.Login();
            else if (line.Trim() == "login fb")
                Singleton<FacebookManager>.Instance.Login();
            else
                Console.WriteLine("? touch X Y PHASE | login vk | login fb");
            // The touch lasts exactly one frame. Clearing it keeps later frames from seeing it
            // again, and the 60 frames after that let timed coroutines finish before printing.
            RunFrames(1);
            Input.touches = new Touch[0];
            RunFrames(60);
            Print();
        }
    }

    public static void RunFrames(int count)
    {
        for (int i = 0; i < count; i++) Application.RunFrame(FrameTime);
    }

    static GameObject Child(GameObject parent, string name, bool active = true)
    {
        GameObject go = new GameObject(name);
        go.transform.parent = parent.transform;
        // An inactive child is left out of FindObjectsOfType, so its scripts neither print nor
        // tick until SetActive(true).
        go.SetActive(active);
        return go;
    }

    static T Child<T>(GameObject parent, string name, bool active = true) where T : Component
    {
        return Child(parent, name, active).AddComponent<T>();
    }

    /// <summary>The game screen's scene; Contance.NUMBER_LEVEL names the level.</summary>
    public static void BuildScene()
    {
        // With the camera's size 5 and a height of 960 pixels, one pixel is 10/960 world units,
        // and pixel (320, 480) maps to world (0, 0).
        Camera camera = new GameObject("Main Camera").AddComponent<Camera>();
        camera.transform.position = new Vector3(0, 0, -10);

        new GameObject("DataLoader").AddComponent<DataLoader>();
        SoundController sound = new GameObject("SoundController").AddComponent<SoundController>();
        sound.audioSource = sound.gameObject.AddComponent<AudioSource>();
        sound.starClip = new AudioClip { name = "star" };

        UIMenuSimple dialog = new GameObject("UIMenuSimple").AddComponent<UIMenuSimple>();
        // Starts inactive, so the title and message stay out of Print until Show activates the
        // panel.
        dialog.panel = Child(dialog.gameObject, "Panel", false);
        dialog.titleText = Child<Text>(dialog.panel, "Title");
        dialog.messageText = Child<Text>(dialog.panel, "Message");

        // A 1 by 1 box at the origin. "touch 320 480 began" hits it, and so does any touch within
        // 48 pixels of that centre on each axis.
        GameObject tile = new GameObject("Tile");
        tile.layer = TouchLayer;
        tile.AddComponent<BoxCollider2D>();

        GameObject game = new GameObject("GamePlayController");
        game.AddComponent<TouchInputHandler>().touchInputMask = 1 << TouchLayer;
        // Added after TouchInputHandler, because its Awake looks that handler up and sets itself
        // as the receiver; if the controller came first, the lookup would give null.
        GamePlayController controller = game.AddComponent<GamePlayController>();
        controller.scoreRibbon = Child(game, "ScoreRibbon", false);
        controller.scoreRibbon.transform.position = new Vector3(-10, 4, 0);
        Child<Text>(controller.scoreRibbon, "Score").text = "0";

        new GameObject("FreeCoinsRewardManager").AddComponent<FreeCoinsRewardManager>();

        CountStarLevel stars = new GameObject("CountStarLevel").AddComponent<CountStarLevel>();
        stars.ProgressStar = Child<Image>(stars.gameObject, "ProgressStar");
        stars.star1 = Child(stars.gameObject, "Star1", false);
        stars.star2 = Child(stars.gameObject, "Star2", false);
        stars.star3 = Child(stars.gameObject, "Star3", false);

        GameObject popsicle = new GameObject("Popsicle");
        popsicle.AddComponent<SkeletonAnimation>().state.SetAnimation(0, "idle", true);
        PopsicleScript popsicles = popsicle.AddComponent<PopsicleScript>();
        popsicles.countPopsicle = Child<TextMesh>(popsicle, "PopsicleCount");
        popsicles.item = Child(popsicle, "PopsicleItem");
        popsicles.item.transform.position = new Vector3(2, 4, 0);
    }

    public static void Print()
    {
        // Only objects active in the hierarchy are found, so texts under hidden panels and ribbons
        // are not printed.
        foreach (Text text in UnityEngine.Object.FindObjectsOfType<Text>())
            Console.WriteLine(text.name + ": " + text.text);
        foreach (TextMesh text in UnityEngine.Object.FindObjectsOfType<TextMesh>())
            Console.WriteLine(text.name + ": " + text.text);
        GameObject selected = Singleton<GamePlayController>.Instance.selectedObject;
        Console.WriteLine("selected: " + (selected == null ? "none" : selected.name));
    }
}
