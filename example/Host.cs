// The host's part of the example: builds the scene as the Unity scene holds it, registers the
// guide prefab, then reads commands one a line from standard input (see README.md) and prints
// what the objects show, in place of the renderer.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using EasyAR;
using Sample;
using UnityEngine;
using UnityEngine.UI;

public static class Host
{
    /// <summary>
    /// Targets made by load, keyed by their command-line name; the count before an insert gives the
    /// new target's Id.
    /// </summary>
    static readonly Dictionary<string, SampleImageTargetBehaviour> targets = new Dictionary<string, SampleImageTargetBehaviour>();
    static ImageTrackerBaseBehaviour tracker;

    /// <summary>
    /// The data path is the first argument or else the working directory; each line of standard
    /// input is one command, until input ends.
    /// </summary>
    public static void Main(string[] args)
    {
        Build(args.Length > 0 ? args[0] : ".");
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            Execute(line, Console.Out);
        }
    }

    /// <summary>
    /// The scene, with persistentDataPath set to dataPath (bundles in dataPath/AssetBundle).
    /// </summary>
    public static void Build(string dataPath)
    {
        // Reset comes first, so a second Build starts from an empty scene at time zero.
        Engine.Reset();
        targets.Clear();
        Application.persistentDataPath = dataPath;

        // The stub camera looks along +z from here, so objects at z = 0 lie 10 deep.
        GameObject camera = new GameObject("Main Camera") { tag = "Player" };
        camera.AddComponent<Camera>();
        camera.transform.position = new Vector3(0, 0, -10);

        GameObject canvas = new GameObject("Canvas");
        canvas.AddComponent<AudioSource>();
        // Stays inactive until ViveUI.ShowUILoading2 finds it under Canvas and turns it on.
        Child("UILoading2", canvas).SetActive(false);
        Text pointName = Child("PointName", canvas).AddComponent<Text>();

        GameObject panel = new GameObject("ARPanel");
        Child("VideoBtn", panel).SetActive(false);
        Child("audioBtn", panel).SetActive(false);

        // Both objects are active and in the scene, so a MonoBehaviour added to them gets Awake
        // and OnEnable right here, before the objects built later exist.
        new GameObject("InfoManager").AddComponent<InfoManager>();
        new GameObject("AllPics").AddComponent<AllPics>();

        // NetWWW's Awake reads hostName, so it is set before the sphere is active.
        GameObject sphere = new GameObject("Sphere");
        sphere.SetActive(false);
        sphere.AddComponent<Renderer>();
        NetWWW netWWW = sphere.AddComponent<NetWWW>();
        netWWW.hostName = "http://127.0.0.1";
        netWWW.coverImage = Child("Cover", sphere);
        sphere.SetActive(true);

        GameObject plane = new GameObject("PicturePlane");
        plane.AddComponent<Renderer>();
        // The plane is active in the scene, so a MonoBehaviour added here wakes at once, before
        // picUrl and coverImager are set below; it first sees them from Start, sent in the first
        // frame.
        LoadPictures pictures = plane.AddComponent<LoadPictures>();
        pictures.picUrl = "http://127.0.0.1:8081/";
        pictures.coverImager = Child("Cover", plane);

        GameObject tour = new GameObject("TourPoints");
        // Likewise wakes before its buttons, frame and text are assigned.
        TourPointsInfor points = tour.AddComponent<TourPointsInfor>();
        points.jumpNextButton = Child("NextButton", tour);
        points.jumpLastButton = Child("LastButton", tour);
        Child("Label", points.jumpNextButton).AddComponent<TextMesh>();
        Child("Label", points.jumpLastButton).AddComponent<TextMesh>();
        points.frameTransform = Child("Frame", tour).transform;
        points.pointNameText = pointName;

        new GameObject("RaycastShot").AddComponent<RaycastShot>();
        tracker = new GameObject("ImageTracker").AddComponent<ImageTrackerBaseBehaviour>();

        // Engine.Asset keeps JXW out of the scene, so a script added to it below is not woken
        // until a copy of it enters the scene.
        GameObject jxw = Engine.Asset("JXW");
        jxw.AddComponent<Animator>();
        // Materials zui0 to zui22.
        jxw.AddComponent<JXWModel>().zuiPicMat = Enumerable.Range(0, 23).Select(i => new Material { name = "zui" + i }).ToArray();
        Child("Object013", jxw).AddComponent<SkinnedMeshRenderer>();
        Resources.registered["Prefabs/JXW"] = jxw;

        // The first frame runs before any input, as the player starts.
        Engine.Frame();
    }

    /// <summary>
    /// The first word is the command and the rest are its arguments, runs of spaces counting as
    /// one; a blank line does nothing. An exception, such as a missing argument or an unknown
    /// target name, prints as one line and the loop goes on.
    /// </summary>
    public static void Execute(string line, TextWriter output)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        try
        {
            switch (words.FirstOrDefault())
            {
                case null:
                    break;
                case "load":
                    // A MonoBehaviour added to an active object in the scene wakes at once, so its
                    // Awake runs before Target is set.
                    SampleImageTargetBehaviour target = new GameObject("ImageTarget " + words[1]).AddComponent<SampleImageTargetBehaviour>();
                    // One number sets both sides: load a 0.5 gives Size (0.5, 0.5). Ids go 1, 2, 3
                    // for distinct names.
                    target.Target = new ImageTarget { Uid = words[1], Id = targets.Count + 1, Name = words[1], Size = new Vector2(Number(words[2]), Number(words[2])) };
                    // Loading a name again replaces the entry; the old object stays in the scene.
                    targets[words[1]] = target;
                    target.Load(tracker, true);
                    break;
                case "found":
                    targets[words[1]].Found();
                    break;
                case "lost":
                    targets[words[1]].Lost();
                    break;
                case "unload":
                    targets[words[1]].Unload(tracker, true);
                    break;
                case "click":
                    Click(words, output);
                    break;
                case "mouse":
                    Input.mousePosition = new Vector3(Number(words[1]), Number(words[2]), 0);
                    break;
                case "press":
                    // Held until release, which only clears the flag. The message goes to the
                    // first active object of that name; an inactive or unknown name throws
                    // NullReferenceException, printed below.
                    Input.mouseButtonHeld = true;
                    foreach (MonoBehaviour behaviour in GameObject.Find(words[1]).GetComponents<MonoBehaviour>())
                    {
                        Engine.Send(behaviour, "OnMouseDown");
                    }
                    break;
                case "release":
                    Input.mouseButtonHeld = false;
                    break;
                case "wait":
                    // Runs seconds / Time.deltaTime frames, rounded; 0 runs none.
                    Engine.Run(Number(words[1]));
                    break;
                case "show":
                    // Prefabs from Engine.Asset are not roots, so they never print.
                    output.WriteLine("screen " + Screen.orientation);
                    foreach (GameObject root in Engine.Roots)
                    {
                        Show(root.transform, "", output);
                    }
                    break;
                default:
                    output.WriteLine("unknown command: " + line);
                    break;
            }
        }
        catch (Exception e)
        {
            // Reflection in Click wraps the method's own exception, so the inner one is printed.
            Exception cause = e is TargetInvocationException ? e.InnerException : e;
            output.WriteLine(cause.GetType().Name + ": " + cause.Message);
        }
    }

    /// <summary>
    /// Setting the parent takes the new object off the root list, so it shows only under its parent
    /// and follows its activeness.
    /// </summary>
    static GameObject Child(string name, GameObject parent)
    {
        GameObject child = new GameObject(name);
        child.transform.parent = parent.transform;
        return child;
    }

    /// <summary>
    /// Invariant culture: 0.5 parses the same under any locale; text that is not a number throws
    /// FormatException.
    /// </summary>
    static float Number(string text)
    {
        return float.Parse(text, CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// What a UI button does: the public method of a component of the named object, with an int or
    /// string argument.
    /// </summary>
    static void Click(string[] words, TextWriter output)
    {
        // Tries components in the order they were added, Transform first; a public method with
        // that name and as many parameters as words remain is called, so click X M 3 b calls a
        // two-parameter M with 3 and b.
        foreach (Component component in GameObject.Find(words[1]).GetComponents<Component>())
        {
            MethodInfo method = component.GetType().GetMethods().FirstOrDefault(m => m.Name == words[2] && m.GetParameters().Length == words.Length - 3);
            if (method != null)
            {
                // Converts each word to its parameter's type, 3 to the int 3; a word that won't
                // convert throws before the call.
                object[] arguments = method.GetParameters().Select((p, i) => Convert.ChangeType(words[3 + i], p.ParameterType, CultureInfo.InvariantCulture)).ToArray();
                object result = method.Invoke(component, arguments);
                if (method.ReturnType != typeof(void))
                {
                    output.WriteLine(result);
                }
                return;
            }
        }
        output.WriteLine("no method " + words[2] + " on " + words[1]);
    }

    /// <summary>
    /// Prints the object, then each component the switch knows, then the children in the order they
    /// were parented, two spaces deeper.
    /// </summary>
    static void Show(Transform transform, string indent, TextWriter output)
    {
        GameObject gameObject = transform.gameObject;
        output.WriteLine(indent + gameObject.name + (gameObject.activeSelf ? " active" : " inactive") + " pos " + transform.position + " rot " + transform.eulerAngles + " scale " + transform.localScale);
        foreach (Component component in gameObject.GetComponents<Component>())
        {
            // The first matching arm wins: MonoBehaviour catches only what the arms above miss and
            // prints public primitive and string fields, while Transform and Camera print nothing.
            // Reading material gives a renderer without one a new Material, whose null name shows
            // as default.
            string shown = component switch
            {
                TextMesh mesh => mesh.text,
                Text text => text.text,
                Renderer renderer => "material " + (renderer.material.name ?? "default") + (renderer.material.mainTexture == null ? "" : ", texture " + renderer.material.mainTexture.name + " (" + renderer.material.mainTexture.data.Length + " bytes)"),
                AudioSource audio => audio.isPlaying ? "playing" : "stopped",
                Animator animator => string.Join(", ", animator.parameterValues.Select(p => p.Key + "=" + p.Value)),
                MonoBehaviour behaviour => string.Join(", ", behaviour.GetType().GetFields().Where(f => f.FieldType.IsPrimitive || f.FieldType == typeof(string)).Select(f => f.Name + "=" + f.GetValue(behaviour))),
                _ => null
            };
            if (shown != null)
            {
                output.WriteLine(indent + "  [" + component.GetType().Name + "] " + shown);
            }
        }
        for (int i = 0; i < transform.childCount; i++)
        {
            Show(transform.GetChild(i), indent + "  ", output);
        }
    }
}
