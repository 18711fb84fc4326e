/*
 * Runs the game's scenes from text commands. Run splits a line into words, and Handle sends them
 * to one of: stepping frames, axis or button input, a contact between two named objects, a
 * SceneChanger click, or a dump of one object; anything else is echoed with "? ". Load destroys
 * the previous scene's root objects and then builds either Level_1, through BuildLevel, or a lone
 * SceneChanger. BuildLevel gives every other MonoBehaviour type one object, using Carry and Place,
 * and then Wire fills their public fields. Frame and Click both end with LoadAsked, so a scene
 * asked for by a script is built only after their messages are done.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Plays the engine's and the scenes' part: builds each scene's objects in code, wires their fields
/// as the Inspector would, and sends Start, Update and the contact messages from typed events.
/// </summary>
public class Game
{
    /// <summary>
    /// Each frame moves deltaTime, Rigidbody positions and playing audio clocks by this step, so
    /// "frames 60" is one second of play.
    /// </summary>
    const float FrameTime = 1f / 60;

    /// <summary>
    /// Keys are command words. Contact tells triggers from collisions by the "OnTrigger" prefix of
    /// the value.
    /// </summary>
    static readonly Dictionary<string, string> ContactMessages = new Dictionary<string, string> {
        { "collide", "OnCollisionEnter" }, { "separate", "OnCollisionExit" },
        { "enter", "OnTriggerEnter" }, { "exit", "OnTriggerExit" },
    };

    /// <summary>
    /// The scene whose objects are built now. LoadAsked compares its handle with the active scene's
    /// to notice a load asked for by a script.
    /// </summary>
    Scene loaded;
    /// <summary>
    /// Objects that have had Start since the last Load. HashSet.Add returns false for a repeat, so
    /// Start runs once per object, on the first frame it is active.
    /// </summary>
    readonly HashSet<GameObject> started = new HashSet<GameObject>();
    /// <summary>
    /// Holds one component per script type, since each type gets exactly one object.
    /// Script&lt;T&gt; and Wire look it up by exact type.
    /// </summary>
    readonly Dictionary<Type, Component> scripts = new Dictionary<Type, Component>();
    int objectsPlaced;

    public Game()
    {
        // Input's axes and buttons are static, so a new Game clears what an earlier one left.
        Input.axes.Clear();
        Input.buttonsDown.Clear();
        SceneManager.LoadScene("main_menu");
        Load();
    }

    public void Run(string line)
    {
        // RemoveEmptyEntries lets repeated spaces pass. A blank line gives no words and is ignored
        // without an echo.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // Handle returns false for malformed input too, such as "frames x", where TryParse fails,
        // or "show" of a missing object.
        if (words.Length > 0 && !Handle(words)) {
            Console.WriteLine("? " + line);
        }
    }

    bool Handle(string[] words)
    {
        if (words.Length == 2 && words[0] == "frames" && int.TryParse(words[1], out int frames)) {
            for (int i = 0; i < frames; i++) {
                Frame();
            }
            return true;
        }
        // Invariant culture reads "axis Horizontal 0.5" the same way on every machine. The value
        // stays until it is set again, because Frame never clears axes.
        if (words.Length == 3 && words[0] == "axis" && float.TryParse(words[2], NumberStyles.Float, CultureInfo.InvariantCulture, out float value)) {
            Input.axes[words[1]] = value;
            return true;
        }
        if (words.Length == 2 && words[0] == "press") {
            // A press lasts only through the Start and Update calls of the next Frame.
            Input.buttonsDown.Add(words[1]);
            return true;
        }
        if (words.Length == 3 && ContactMessages.TryGetValue(words[0], out string message)) {
            // For example, "collide Player floor" sends OnCollisionEnter to each of the two
            // objects about the other. A name the scene lacks is made by FindOrMake.
            Contact(message, FindOrMake(words[1]), FindOrMake(words[2]));
            return true;
        }
        if (words.Length == 2 && words[0] == "click") {
            return Click(words[1]);
        }
        return words.Length == 2 && words[0] == "show" && Show(words[1]);
    }

    /// <summary>An object of the loaded scene by its name, active or not; null if there is none.</summary>
    public GameObject Find(string name)
    {
        // Only roots of the loaded scene are searched, and activeSelf is not checked. With
        // duplicate names, the first one made wins.
        return loaded.GetRootGameObjects().FirstOrDefault(g => g.name == name);
    }

    void Frame()
    {
        Time.deltaTime = FrameTime;
        // The root list is taken once per frame. An object made during Start or Update, such as a
        // fired ball, gets no Update or movement until the next frame, and one destroyed meanwhile
        // counts as false and is skipped.
        GameObject[] objects = loaded.GetRootGameObjects();
        foreach (GameObject go in objects) {
            // Start for every object comes before any Update, so a script's Start precedes its
            // first Update even within one frame.
            if (go && go.activeSelf && started.Add(go)) {
                go.SendMessage("Start");
            }
        }
        foreach (GameObject go in objects) {
            if (go && go.activeSelf) {
                go.SendMessage("Update");
            }
        }
        // Motion ignores activeSelf and adds velocity times the step: a velocity of (0, 0, 30)
        // moves an object 0.5 along z per frame. Game never changes velocity itself.
        foreach (GameObject go in objects.Where(g => g && g.GetComponent<Rigidbody>() != null)) {
            go.transform.position += go.GetComponent<Rigidbody>().velocity * FrameTime;
        }
        // Clocks advance after Update, so a sound started in a frame's Update has already gained
        // one step by the end of that frame.
        foreach (AudioSource audio in objects.Where(g => g).SelectMany(g => g.GetComponents<AudioSource>()).Where(a => a.isPlaying)) {
            audio.time += FrameTime;
        }
        Input.buttonsDown.Clear();
        // This comes last, so a scene asked for during the frame is built only after every object
        // has had its Update.
        LoadAsked();
    }

    void Contact(string message, GameObject first, GameObject second)
    {
        bool trigger = message.StartsWith("OnTrigger");
        // A trigger receives the other object's first Collider, and a collision receives a new
        // Collision around the other object. The first-named object is told first.
        first.SendMessage(message, trigger ? second.GetComponent<Collider>() : new Collision(second));
        second.SendMessage(message, trigger ? first.GetComponent<Collider>() : new Collision(first));
    }

    // A floor, a pickup or a border that the scene lacks is made on the spot, tagged with its name.
    GameObject FindOrMake(string name)
    {
        GameObject go = Find(name);
        if (go == null) {
            go = new GameObject(name);
            // The tag lets scripts that test the other object's tag recognise it. The object joins
            // the active scene, so a later command with the same name reuses it.
            go.tag = name;
            go.AddComponent<BoxCollider>();
        }
        return go;
    }

    bool Click(string button)
    {
        // Level_1 has no SceneChanger object, because BuildLevel leaves that type out, so clicks
        // work only in the other scenes.
        GameObject changer = Find("SceneChanger");
        // Only SceneChanger's own public instance methods pass this test; inherited names such as
        // ToString give false.
        if (changer == null || typeof(SceneChanger).GetMethod(button, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly) == null) {
            return false;
        }
        changer.SendMessage(button);
        LoadAsked();
        return true;
    }

    void LoadAsked()
    {
        // Each LoadScene in these stubs makes a new handle, so loading the same scene name again
        // also counts as a change and rebuilds the scene.
        if (SceneManager.GetActiveScene().handle != loaded.handle) {
            Console.WriteLine("scene " + SceneManager.GetActiveScene().name);
            Load();
        }
    }

    void Load()
    {
        // Old roots are destroyed, and started and scripts are emptied, so the new objects get
        // their own Start and wiring.
        foreach (GameObject go in loaded.GetRootGameObjects()) {
            UnityEngine.Object.Destroy(go);
        }
        started.Clear();
        scripts.Clear();
        loaded = SceneManager.GetActiveScene();
        if (loaded.name == "Level_1") {
            BuildLevel();
        } else {
            new GameObject("SceneChanger").AddComponent<SceneChanger>();
        }
    }

    void BuildLevel()
    {
        // The Player is never passed to Place, so it stays at the origin.
        GameObject player = new GameObject("Player");
        player.tag = "Player";
        Carry(player, typeof(Player_control_script));
        // Each of these types gets one object named after the type, which is how the tests and
        // Wire find it.
        IEnumerable<Type> others = typeof(SceneChanger).Assembly.GetTypes()
            .Where(t => t.IsSubclassOf(typeof(MonoBehaviour)) && t != typeof(SceneChanger) && t != typeof(Player_control_script));
        // Ordering by name fixes the z spot each script gets from Place, whatever order GetTypes
        // returns.
        foreach (Type script in others.OrderBy(t => t.Name)) {
            Carry(Place(new GameObject(script.Name)), script);
        }

        // The template goes into a fresh "prefabs" scene, so it is not a root of the loaded scene:
        // it gets no Start or Update, does not move, and Find does not see it.
        GameObject cannonBall = new GameObject("CannonBall");
        cannonBall.tag = "cannon_fireball";
        cannonBall.AddComponent<Rigidbody>();
        cannonBall.AddComponent<BoxCollider>();
        cannonBall.AddComponent<cannon_fireball_script>();
        SceneManager.MoveGameObjectToScene(cannonBall, SceneManager.CreateScene("prefabs"));

        // These links are set before Wire, which skips fields that already hold a value. Wire
        // fills no Transform field, and it would otherwise give enemy and CannonBall new, empty
        // objects named after those fields.
        enemy_script enemy = Script<enemy_script>();
        enemy.target = player.transform;
        Script<enemy_trigger_script>().enemy = enemy.gameObject;
        Script<CannonScript>().CannonBall = cannonBall;
        // Wire runs only after every script has been carried, so a field of a script type finds
        // that script's object. A GameObject field name shared by two scripts gives both the same
        // object, because the first call makes it and later calls find it.
        foreach (Component script in scripts.Values) {
            Wire(script);
        }
        // This is set after Wire, which makes the anchor object. The enemy at (5, 0, 0) starts 3
        // units from the anchor at (8, 0, 0).
        enemy.transform.position = new Vector3(5, 0, 0);
        enemy.object_for_enemy_to_rotate_around.transform.position = new Vector3(8, 0, 0);

        // Every object starts "Untagged". The rotating platform's tag is not its script's name.
        Script<water_script>().gameObject.tag = "water";
        Script<musical_note_script>().gameObject.tag = "musical_note";
        Script<cannon_area_trigger_script>().gameObject.tag = "cannon_area_trigger";
        Script<collider_to_defeat_enemy>().gameObject.tag = "collider_to_defeat_enemy";
        enemy.gameObject.tag = "enemy";
        Script<moving_rotating_platform_y_axis>().gameObject.tag = "rotating_platform";

        // The tests' timings follow from these numbers: passedTime 2 gives about 120 frames per
        // shot, and rotation speeds of 45 and 90 give 45 and 90 degrees in 60 frames.
        Player_control_script control = Script<Player_control_script>();
        control.maxSpeed = 35;
        control.cameraRotation = 3;
        control.jumpPower = 300;
        control.time_damage_disappears = 0.5f;
        Script<CannonScript>().passedTime = 2;
        Script<cube2_first_puzzle>().TimeChangesToDefaultColor = 1;
        Script<cube3_first_puzzle>().TimeChangesToDefaultColor = 1;
        Script<cube4_first_puzzle>().TimeChangesToDefaultColor = 1;
        Script<left_door_script>().forceX = 10;
        Script<harp_platform_script>().forceY = 2;
        Script<harp_platform_script>().max_height = 5;
        Script<moving_platform_y_axis>().forceY = 5;
        Script<moving_platform_z_axis>().forceZ = 5;
        Script<moving_rotating_platform_y_axis>().speed = 5;
        Script<moving_rotating_platform_y_axis>().rotation_speed = 45;
        Script<pivot_point_rotate_trap_platform_1>().rotation_speed = 2;
        Script<musical_note_script>().rotation_speed = 90;
        enemy.max_range = 1;
        instrument_song_trigger song = Script<instrument_song_trigger>();
        song.harp = song.saxophone = song.flute = song.female_guitar = song.drum = true;
    }

    T Script<T>() where T : Component
    {
        // Throws KeyNotFoundException for a type with no object, as in any scene other than
        // Level_1.
        return (T)scripts[typeof(T)];
    }

    // Everything but the Player, the enemy and its anchor stands apart from them, 10 units apart.
    GameObject Place(GameObject go)
    {
        // The counter is raised before use, so the first object placed sits at (0, 0, 10), the
        // second at (0, 0, 20), and so on.
        go.transform.position = new Vector3(0, 0, 10 * ++objectsPlaced);
        return go;
    }

    // The script, a collider, and what its fields say that it fetches: a Rigidbody, a Renderer and
    // its AudioSources (at least one).
    void Carry(GameObject go, Type script)
    {
        FieldInfo[] fields = script.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        scripts[script] = go.AddComponent(script);
        go.AddComponent<BoxCollider>();
        if (fields.Any(f => f.FieldType == typeof(Rigidbody))) {
            go.AddComponent<Rigidbody>();
        }
        if (fields.Any(f => f.FieldType == typeof(Renderer))) {
            go.AddComponent<Renderer>();
        }
        // With no AudioSource field the object gets one source, and with five such fields it gets
        // five, numbered in the order added.
        for (int i = Math.Max(1, fields.Count(f => f.FieldType == typeof(AudioSource))); i > 0; i--) {
            go.AddComponent<AudioSource>();
        }
    }

    // As the Inspector would: each public field not set yet gets an object of its name, a material
    // of its name, the object carrying the script of its type, or its own object's component.
    void Wire(Component script)
    {
        foreach (FieldInfo field in script.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public)) {
            Type type = field.FieldType;
            // Boxed floats and bools are never null, so value-type fields are always skipped, as
            // are links already set in BuildLevel.
            if (field.GetValue(script) != null) {
                continue;
            }
            if (type == typeof(GameObject)) {
                // The lookup by name comes first, so a field named after an existing object links
                // to that object. Otherwise an empty object is made and placed.
                field.SetValue(script, Find(field.Name) ?? Place(new GameObject(field.Name)));
            } else if (type == typeof(Material)) {
                field.SetValue(script, new Material { name = field.Name });
            } else if (scripts.ContainsKey(type)) {
                field.SetValue(script, scripts[type]);
            } else if (type == typeof(Rigidbody) || type == typeof(Renderer) || typeof(Collider).IsAssignableFrom(type)) {
                // A component field takes the first matching component of the script's own object.
                // A Collider field gets the box Carry added, a Rigidbody or Renderer field is null
                // unless Carry added one, and AudioSource and Transform fields are left as they
                // are.
                field.SetValue(script, script.GetComponents<Component>().FirstOrDefault(type.IsInstanceOfType));
            }
        }
    }

    bool Show(string name)
    {
        GameObject go = Find(name);
        if (go == null) {
            return false;
        }
        Console.WriteLine(go.name + (go.activeSelf ? " active" : " inactive") + " position " + go.transform.position + " rotation " + go.transform.rotation.eulerAngles);
        int sound = 0;
        // The Transform matches no case and prints nothing. AudioSources are numbered from 0 in
        // the order they were added.
        foreach (Component component in go.GetComponents<Component>()) {
            if (component is Rigidbody body) {
                Console.WriteLine("  Rigidbody velocity " + body.velocity);
            } else if (component is Renderer renderer) {
                Console.WriteLine("  Renderer " + (renderer.enabled ? "enabled" : "disabled") + " material " + Value(renderer.material));
            } else if (component is Collider collider) {
                Console.WriteLine("  Collider " + (collider.enabled ? "enabled" : "disabled"));
            } else if (component is AudioSource audio) {
                Console.WriteLine("  AudioSource " + sound++ + (audio.isPlaying ? " playing" : " stopped"));
            } else if (component is MonoBehaviour) {
                foreach (FieldInfo field in component.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public)) {
                    Console.WriteLine("  " + component.GetType().Name + "." + field.Name + " " + Value(field.GetValue(component)));
                }
            }
        }
        return true;
    }

    static string Value(object value)
    {
        // Engine objects print by name even after being destroyed, since the type test does not
        // use the bool conversion. Other values use the invariant culture, so 0.5f prints "0.5".
        if (value is UnityEngine.Object named) {
            return named.name;
        }
        return value == null ? "null" : Convert.ToString(value, CultureInfo.InvariantCulture);
    }
}
