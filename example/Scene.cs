/*
 * Builds the game scene in code. The constructor writes the six codes into the game's statics,
 * destroys every existing object, creates each script with its fields filled, then sends Awake and
 * Start. Step turns a step name into a trigger, collision, frame or click message. Describe
 * renders every object and the global settings as lines, which Program compares between steps. All
 * objects share one static registry, so a new Scene wipes out the previous one.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The game scene laid out in code, with every inspector field wired, and the engine's part:
/// the messages it sends to the scripts and the clicks of the UI.
/// </summary>
public class Scene
{
    public EnviormentSetting settings;
    public HelpTutorial help;
    public EarlyIndicator indicator;
    public TrafficCar car;
    public RailBlock block;
    public DestinationManager destination;
    public GameManager gameManager;
    public GameObject train;

    // The toggles of each menu, in the order of the selection codes; other arrays hold two meshes.
    static readonly Dictionary<string, int> menus = new Dictionary<string, int>
    {
        { "weather_subMenu", 4 }, { "env_subMenu", 3 }, { "train_subMenu", 6 }, { "tanks_subMenu", 5 }, { "settings", 2 },
    };

    /// <summary>
    /// Leaves the six choices as the game's earlier screens do, lays out the scene in place of the
    /// one before, then sends Awake and Start.
    /// </summary>
    public Scene(int environment, int weather, int trainCode, int cart, int sound, int camera)
    {
        // These statics are set before Start is sent, and the tests expect Start to dress the
        // scene from them.
        SelectionManager.SELECTED_ENVIRNMENT = environment;
        SelectionManager.SELECTED_WEATHER = weather;
        SelectionManager.SELECTED_TRAIN = trainCode;
        SelectionManager.SELECTED_CART = cart;
        SocailManager.SOUND = sound;
        GameManager.currentCam = camera;
        // Inactive objects are included, so nothing from an earlier Scene is left for Find,
        // FindObjectsOfType or Send to reach. The loop walks an array copied beforehand, so
        // Destroy can remove entries from the registry while it runs.
        foreach (GameObject old in Object.FindObjectsOfType<GameObject>(true))
        {
            Object.Destroy(old);
        }

        settings = new GameObject("EnviormentSetting").AddComponent<EnviormentSetting>();
        // Fills every public instance field by its type. A Material gets a texture of the same
        // name, a GameObject gets a bare object, and a GameObject[] gets either a toggle menu or
        // two rendered meshes. Fields of any other type keep their default and are set below.
        foreach (FieldInfo field in typeof(EnviormentSetting).GetFields(BindingFlags.Instance | BindingFlags.Public))
        {
            if (field.FieldType == typeof(Material))
            {
                field.SetValue(settings, Textured(field.Name));
            }
            else if (field.FieldType == typeof(GameObject))
            {
                field.SetValue(settings, new GameObject(field.Name));
            }
            else if (field.FieldType == typeof(GameObject[]))
            {
                bool menu = menus.TryGetValue(field.Name, out int count);
                // For example, train_subMenu gets six toggles indexed 0 to 5 like the train codes,
                // while Road, absent from menus, gets two objects with a Renderer each.
                GameObject[] items = new GameObject[menu ? count : 2];
                for (int i = 0; i < items.Length; i++)
                {
                    items[i] = new GameObject(field.Name + " " + i);
                    if (menu)
                    {
                        items[i].AddComponent<Toggle>();
                    }
                    else
                    {
                        items[i].AddComponent<Renderer>();
                    }
                }
                field.SetValue(settings, items);
            }
        }
        // The loop gave engineTrain no components, and the train steps are expected to change its
        // first shared material, so it needs a Renderer.
        settings.engineTrain.AddComponent<Renderer>();
        settings.steamEnginePart.AddComponent<Renderer>().sharedMaterials =
            new[] { Textured("steamEnginePart 0"), Textured("steamEnginePart 1") };
        // A SoundController field matches none of the three types above, so it and its two rain
        // sources are wired by hand on one object.
        settings.soundController = new GameObject("SoundController").AddComponent<SoundController>();
        settings.soundController.Rain = settings.soundController.gameObject.AddComponent<AudioSource>();
        settings.soundController.RainFall = settings.soundController.gameObject.AddComponent<AudioSource>();

        help = new GameObject("HelpTutorial").AddComponent<HelpTutorial>();
        help.HelpBtn = new GameObject("HelpBtn");
        help.ExitBtn = Off("ExitBtn");
        help.HelpText = Off("HelpText");

        indicator = new GameObject("EarlyIndicator").AddComponent<EarlyIndicator>();
        indicator.runTraffic = true;
        indicator.warning = Off("warning");
        new GameObject("warning text").AddComponent<Text>().transform.SetParent(indicator.warning.transform);
        car = new GameObject("TrafficCar").AddComponent<TrafficCar>();
        // With deltaTime 0.02, one frame of running moves the car 10 × 0.02 = 0.2 along z.
        car.speed = 10;

        // DestinationManager checks this tag with CompareTag. The velocity is never integrated, so
        // the train never reaches the block at z 100 by itself; contacts come only from the
        // crossing, destination and block steps.
        train = new GameObject("Train") { tag = "train" };
        train.AddComponent<Collider>();
        train.AddComponent<Rigidbody>().velocity = new Vector3(0, 0, 20);
        block = new GameObject("RailBlock").AddComponent<RailBlock>();
        block.transform.position = new Vector3(0, 0, 100);
        block.explosionPrefab = new GameObject("Explosion");
        destination = new GameObject("Destination").AddComponent<DestinationManager>();
        gameManager = new GameObject("GameManager").AddComponent<GameManager>();
        gameManager.crashPanel = Off("crashPanel");

        // Awake reaches every active object before any Start, so the static instances are set when
        // Start runs. Objects made with Off receive neither message.
        Send("Awake");
        Send("Start");
    }

    static Material Textured(string name)
    {
        Material material = new Material { name = name };
        // The texture and the material share a name, so Describe and the tests can tell which one
        // a renderer shows.
        material.SetTexture("_MainTex", new Texture { name = name });
        return material;
    }

    static GameObject Off(string name)
    {
        GameObject gameObject = new GameObject(name);
        gameObject.SetActive(false);
        return gameObject;
    }

    /// <summary>Sends an engine message to every active object, as the engine does.</summary>
    public void Send(string message)
    {
        // The object list is taken once, so an object that a handler creates or activates misses
        // this round of the message.
        foreach (GameObject gameObject in Object.FindObjectsOfType<GameObject>())
        {
            gameObject.SendMessage(message);
        }
    }

    /// <summary>
    /// Runs one step: a click on the UI control that calls a public method of EnviormentSetting,
    /// HelpTutorial or EarlyIndicator, or crossing, frame, destination or block. False for a step
    /// that names nothing.
    /// </summary>
    public bool Step(string step)
    {
        Collider trainCollider = train.GetComponent<Collider>();
        switch (step)
        {
            case "crossing":
                indicator.gameObject.SendMessage("OnTriggerEnter", trainCollider);
                return true;
            case "frame":
                Send("Update");
                return true;
            case "destination":
                destination.gameObject.SendMessage("OnTriggerEnter", trainCollider);
                return true;
            case "block":
                // The single contact sits at the block, which is where RailBlockTests expect the
                // explosion clone.
                ContactPoint contact = new ContactPoint { point = block.transform.position };
                block.gameObject.SendMessage("OnCollisionEnter", new Collision { gameObject = train, contacts = new[] { contact } });
                return true;
        }
        // Any other step is taken as a method name. DeclaredOnly ignores inherited members, and
        // the first of the three scripts that declares the method wins. SendMessage then calls it
        // on every component of that script's object.
        MonoBehaviour target = new MonoBehaviour[] { settings, help, indicator }.FirstOrDefault(script =>
            script.GetType().GetMethod(step, BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly) != null);
        target?.gameObject.SendMessage(step);
        return target != null;
    }

    /// <summary>One line an object, then the render settings, the listener and the game's flags.</summary>
    public List<string> Describe()
    {
        // Inactive objects are listed too, marked off, so hiding or showing an object appears as a
        // changed line.
        List<string> lines = Object.FindObjectsOfType<GameObject>(true).Select(gameObject =>
            gameObject.name + (gameObject.activeSelf ? " on: " : " off: ") +
            string.Join("; ", gameObject.GetComponents<Component>().Select(Describe))).ToList();
        lines.Add("skybox: " + RenderSettings.skybox?.name);
        lines.Add("fog: " + RenderSettings.fog + ", density " + RenderSettings.fogDensity);
        lines.Add("listener volume: " + AudioListener.volume);
        lines.Add("TrafficCar.run: " + TrafficCar.run);
        lines.Add("level complete: " + DestinationManager.Instance.IsLevelComplete);
        return lines;
    }

    static string Describe(Component component) => component switch
    {
        Transform transform => "position " + transform.position,
        Renderer renderer => "materials " + string.Join(", ", renderer.sharedMaterials.Select(material =>
            material.name + " (_MainTex " + material.GetTexture("_MainTex")?.name + ")")),
        Toggle toggle => "isOn " + toggle.isOn,
        Text text => "text \"" + text.text + "\"",
        Rigidbody rigidbody => "velocity " + rigidbody.velocity,
        AudioSource audio => audio.isPlaying ? "AudioSource playing" : "AudioSource stopped",
        _ => component.GetType().Name,
    };
}
