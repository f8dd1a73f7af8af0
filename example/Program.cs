using UnityEngine;
using UnityEngine.SceneManagement;

Level.Run(Console.In, Console.Out);

// The engine's part: builds the level, plays a first frame, then each typed line as one frame.
public class Level
{
    public GameObject player, head, camera, cube, portal1, portal2, button, door, elevator, pause, options1, options2, menu;
    string[] last;

    public Level()
    {
        // GameObject.all is static, so without clearing it an earlier Level's objects would still
        // get Update, block ray casts and be matched first by Find.
        GameObject.all.Clear();
        player = Make("player", 0, 1, 0, "Player", 1, 2, 1);
        head = Make("head", 0, 1.6f, 0);
        camera = Make("camera", 0, 1.6f, 0);
        // Head and camera start at world y 1.6, and SetParent keeps that pose, so the head sits at
        // local (0, 0.6, 0) under the player and the camera at local zero under the head.
        head.transform.SetParent(player.transform);
        camera.transform.SetParent(head.transform);
        Make("floor", 0, -0.5f, 0, "Untagged", 50, 1, 50);
        Make("wall", 10, 2, 0, "Ok", 1, 4, 20);
        cube = Make("cube", 0, 1.6f, 3, "Cube", 1, 1, 1);
        portal1 = Make("portal1", -20, 0, 0);
        portal2 = Make("portal2", -30, 0, 0);
        portal1.AddComponent<Portal>().Exit = portal2;
        portal2.AddComponent<Portal>().Exit = portal1;
        player.AddComponent<Rigidbody>();
        cube.AddComponent<Rigidbody>();
        foreach (var o in new[] { button = Make("button"), door = Make("door"), elevator = Make("elevator") })
        {
            o.AddComponent<Animator>();
        }
        button.AddComponent<Button1>().Button = button;
        var doorScript = door.AddComponent<Door>();
        doorScript.button = button;
        doorScript.door = door;
        var elevatorScript = elevator.AddComponent<Elevator>();
        elevatorScript.button = button;
        elevatorScript.elevator = elevator;
        // Neither death nor spawn is given a size, so neither has a collider, and an enter or exit
        // word that names one of them as the other object is dropped.
        Make("death").AddComponent<Death>().Exit = Make("spawn", 0, 1, -5);
        pause = Make("pause");
        pause.active = false;
        var menuScript = (menu = Make("menu")).AddComponent<Menu>();
        menuScript.options1 = options1 = Make("options1");
        menuScript.options2 = options2 = Make("options2");
        menuScript.player = player;
        var playerScript = player.AddComponent<Player>();
        playerScript.head = head;
        playerScript.headCamera = camera;
        playerScript.Portal1 = portal1;
        playerScript.Portal2 = portal2;
        playerScript.menu = pause;
        // This runs after all the wiring, so each Start sees the references set above; unlike
        // Update in Step, it also reaches the inactive pause object.
        foreach (var o in GameObject.all)
        {
            o.SendMessage("Start");
        }
        last = State();
        // One empty frame is played after the baseline, so whatever the first Update changes is
        // absorbed here and a caller's first Step reports only the effects of its own line.
        Step("");
    }

    // An object at (x, y, z), with a box collider when a size is given.
    static GameObject Make(string name, float x = 0, float y = 0, float z = 0, string tag = "Untagged", float width = 0, float height = 0, float depth = 0)
    {
        var o = new GameObject(name) { tag = tag };
        o.transform.position = new Vector3(x, y, z);
        if (width > 0)
        {
            o.AddComponent<Collider>().size = new Vector3(width, height, depth);
        }
        return o;
    }

    // Applies the line's words, then calls Update on every active object; returns what changed.
    public string[] Step(string line)
    {
        Input.axes.Clear();
        Input.pressed.Clear();
        foreach (var word in line.Split(' ', StringSplitOptions.RemoveEmptyEntries))
        {
            // For example, Mouse_X=9 sets axis "Mouse X" to 9, click:StartGame sends StartGame to
            // the menu, enter:portal1:cube sends OnTriggerEnter to portal1 with the cube's
            // Collider, and words such as Space, up:E or mouse:0 are kept as typed.
            var parts = word.Split('=', ':');
            if (word.Contains('='))
            {
                Input.axes[parts[0].Replace('_', ' ')] = float.Parse(parts[1]);
            }
            else if (parts[0] == "click")
            {
                menu.SendMessage(parts[1]);
            }
            else if (parts[0] == "enter" || parts[0] == "exit")
            {
                // Find throws when no object has the name; a named object without a collider gives
                // null, and the event is then skipped.
                var other = Find(parts[2]).GetComponent<Collider>();
                if (other)
                {
                    Find(parts[1]).SendMessage(parts[0] == "enter" ? "OnTriggerEnter" : "OnTriggerExit", other);
                }
            }
            else
            {
                Input.pressed.Add(word);
            }
        }
        foreach (var o in GameObject.all.Where(o => o.active))
        {
            o.SendMessage("Update");
        }
        var now = State();
        var changed = now.Where((text, i) => text != last[i]).ToArray();
        last = now;
        return changed;
    }

    static GameObject Find(string name) => GameObject.all.First(o => o.name == name);

    static string Bools(GameObject o, params string[] names) => o.name + ":" + string.Concat(names.Select(n => $" {n} {o.GetComponent<Animator>().GetBool(n)}"));

    /// <summary>
    /// These nine lines must keep their order through a run, since Step compares them by index with
    /// the previous frame's lines.
    /// </summary>
    string[] State() => new[]
    {
        $"player: at {player.transform.position} yaw {player.transform.eulerAngles.y:0.#} pitch {head.transform.eulerAngles.x:0.#} velocity {player.GetComponent<Rigidbody>().velocity} sensitivity {player.GetComponent<Player>().mouseSensivity}",
        $"cube: at {cube.transform.position} held {cube.transform.parent == camera.transform} kinematic {cube.GetComponent<Rigidbody>().isKinematic}",
        $"portal1: at {portal1.transform.position} angles {portal1.transform.eulerAngles}",
        $"portal2: at {portal2.transform.position} angles {portal2.transform.eulerAngles}",
        Bools(button, "B") + $" open {button.GetComponent<Button1>().open}",
        Bools(door, "open", "can"),
        Bools(elevator, "ele"),
        $"panels: pause {pause.active} options1 {options1.active} options2 {options2.active} cursor {Cursor.visible}",
        $"scene: {SceneManager.sceneAsked ?? "none"} quit: {Application.quitAsked}"
    };

    // Prints what each line changes; ends at the end of input or once quitting is asked.
    public static void Run(TextReader input, TextWriter output)
    {
        var level = new Level();
        string line;
        // quitAsked is checked before each read, so the frame that quits is still printed but no
        // later line is read; because the flag is static, it also stops any later Run at once.
        while (!Application.quitAsked && (line = input.ReadLine()) != null)
        {
            foreach (var text in level.Step(line))
            {
                output.WriteLine(text);
            }
        }
    }
}
