// The start: a console program that plays Unity's part. It builds the scenes with what their
// inspectors would set, runs the frames, and reads the player's commands from standard input.
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;

/// <summary>
/// The program is driven by this console host. It registers the level builders, creates the ad
/// prefab and starts the engine, then turns each input line into clicks, key presses or frames and
/// prints what the engine did.
/// </summary>
public static class Host
{
    /// <summary>
    /// Printed when a command is unknown or its arguments fail to parse.
    /// </summary>
    const string Usage = "commands: click X Y, key NAME, wait SECONDS, shoot NAME, enter NAME";
    /// <summary>
    /// The ad prefab outlives every scene load, because Engine.Load clears only Engine.Scene. The
    /// Title and Level builders hand this same object to their scripts.
    /// </summary>
    static GameObject ad;

    static void Main()
    {
        Console.Write(Launch());
        string line;
        // Stops when input ends or when a command sets Engine.Quit, as Escape on the title does.
        // Frame also does nothing once Quit is set.
        while (!Engine.Quit && (line = Console.ReadLine()) != null)
        {
            try
            {
                Console.Write(Run(line));
            }
            catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentException)
            {
                Console.WriteLine(Usage);
            }
        }
    }

    // Gives the engine the build list and the ad prefab, builds the Title scene and runs one frame.
    public static string Launch()
    {
        // Makes float.Parse and the report read and print numbers with a dot whatever the
        // machine's locale, so "wait 2.5" means 75 frames everywhere.
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        // Cleared because tests call Launch again and again. The list position is the build index,
        // so "4th_Level" is index 3 and "3rd_Level" is index 5.
        Engine.Levels.Clear();
        Engine.Levels.Add(("Title", Title));
        Engine.Levels.Add(("Ist_Level", Animals));
        Engine.Levels.Add(("2nd_Level", Animals));
        Engine.Levels.Add(("4th_Level", Birds));
        Engine.Levels.Add(("5th_Level", Birds));
        Engine.Levels.Add(("3rd_Level", Animals));
        Engine.Levels.Add(("6th_Level", Birds));
        ad = new GameObject("AdmobInterst");
        // The GameObject constructor always adds itself to the scene, so it must be taken out here
        // to act as a prefab that only its "(Clone)" copies enter.
        Engine.Scene.Remove(ad); // a prefab: in no scene
        Engine.Launch();
        // One frame runs Awake, Start, Update and OnGUI on the title, so the first report already
        // lists what was drawn.
        Engine.Frame();
        return Report(0);
    }

    public static string Run(string line)
    {
        // Marks where this command's log lines begin, so the report shows only lines added by this
        // command.
        int logStart = Engine.Log.Count;
        // Only single spaces separate words. "click  1 2" gives an empty second word, float.Parse
        // throws, and the usage line is printed.
        string[] words = line.Trim().Split(' ');
        switch (words[0])
        {
            case "click":
                Engine.Click(float.Parse(words[1]), float.Parse(words[2]));
                // The click is consumed by the first frame's OnGUI. A level load it queues is
                // built at the end of that frame, so the second frame lets the new scene run
                // Awake, Start and OnGUI before the report.
                Frames(2);
                break;
            case "key":
                // A number also parses, so "key 27" gives Escape.
                Engine.Press(Enum.Parse<KeyCode>(words[1]));
                Frames(2);
                break;
            case "wait":
                // At 30 frames per game second, "wait 2.5" runs 75 frames and "wait 0.01" runs
                // none. While timeScale is 0 the frames still run, but game time does not move.
                Frames((int)Math.Round(float.Parse(words[1]) * 30));
                break;
            case "shoot":
            case "enter":
                // Takes the first object in the scene with that name.
                GameObject target = Engine.Scene.Find(g => g.name == words[1]);
                if (target == null) return "no object " + words[1] + "\n";
                // "shoot" sends 1 as damage to every component of the target. "enter" sends a new
                // Collider that belongs to no object.
                if (words[0] == "shoot") target.SendMessage("ApplyDamageToEnemy", 1);
                else target.SendMessage("OnTriggerEnter", new Collider());
                Frames(1);
                break;
            default:
                return Usage + "\n";
        }
        return Report(logStart);
    }

    static void Frames(int count)
    {
        for (int i = 0; i < count; i++) Engine.Frame();
    }

    static string Report(int logStart)
    {
        StringBuilder report = new StringBuilder();
        // For example, right after launch the first line reads "scene Title (0), timeScale 1,
        // volume 1".
        report.AppendLine("scene " + Engine.Levels[Application.loadedLevel].name + " (" + Application.loadedLevel + "), timeScale " + Time.timeScale + ", volume " + AudioListener.volume + (Engine.Quit ? ", quit" : ""));
        // Repeated lines are folded in order of first appearance. The same message logged three
        // times prints once with "(x3)".
        foreach (IGrouping<string, string> line in Engine.Log.Skip(logStart).GroupBy(l => l))
        {
            report.AppendLine("log: " + line.Key + (line.Count() > 1 ? " (x" + line.Count() + ")" : ""));
        }
        // Engine.Drew holds only the last frame's OnGUI output, because Frame clears it before
        // OnGUI runs.
        foreach (string drawn in Engine.Drew) report.AppendLine("drew: " + drawn);
        foreach (GameObject g in Engine.Scene)
        {
            Animation animation = g.GetComponent<Animation>();
            // Lists only objects that have an Animation or a tag other than "Untagged", which
            // leaves out menus and waypoints.
            if (animation == null && g.tag == "Untagged") continue;
            report.AppendLine("object " + g.name + " " + g.transform.position + " " + (animation == null ? "-" : animation.playing) + " " + g.tag);
        }
        return report.ToString();
    }

    static Texture2D Texture(string name)
    {
        return new Texture2D { name = name };
    }

    static AnimationClip Clip(string name)
    {
        return new AnimationClip { name = name };
    }

    /// <summary>
    /// The title scene is a single Menu object whose Gui1 gets named blank textures and the ad
    /// prefab.
    /// </summary>
    static void Title()
    {
        Gui1 menu = new GameObject("Menu").AddComponent<Gui1>();
        menu.Draw = Texture("Draw");
        menu.DrawTexture = Texture("DrawTexture");
        menu.Main = Texture("Main");
        menu.AdmobInterst = ad;
    }

    /// <summary>
    /// Both level kinds share this part: a Level object with Complete, a Text object carrying a
    /// Collider and a GUIText, and End, whose script holds that GUIText.
    /// </summary>
    static void Level()
    {
        Complete complete = new GameObject("Level").AddComponent<Complete>();
        complete.Draw1 = Texture("Draw1");
        complete.Draw2 = Texture("Draw2");
        complete.AdmobInterst = ad;
        GameObject text = new GameObject("Text");
        text.AddComponent<Collider>();
        End end = new GameObject("End").AddComponent<End>();
        end.GUItext = text.AddComponent<GUIText>();
        end.AdmobInterst = ad;
    }

    // An animal at (x, y, z) with its controller and animation; its waypoints are where it stands,
    // 4 units along x, then 4 units along z.
    static GameObject Animal(string name, float x, float y, float z)
    {
        GameObject animal = new GameObject(name);
        animal.transform.position = new Vector3(x, y, z);
        animal.AddComponent<CharacterController>();
        animal.AddComponent<Animation>();
        return animal;
    }

    /// <summary>
    /// Must run after the position is set. For Stag1 at (10, 0, 0) it makes (10, 0, 0), (14, 0, 0)
    /// and (14, 0, 4), each a new scene object named "Stag1 waypoint".
    /// </summary>
    static Transform[] Waypoints(Component animal)
    {
        Vector3 start = animal.transform.position;
        return new[] { new Vector3(), new Vector3(4, 0, 0), new Vector3(4, 0, 4) }.Select(step =>
        {
            Transform waypoint = new GameObject(animal.gameObject.name + " waypoint").transform;
            waypoint.position = start + step;
            return waypoint;
        }).ToArray();
    }

    static void Animals()
    {
        Level();
        for (int i = 1; i <= 10; i++)
        {
            // Stags stand at x = 10, 20 … 100. The elephant stands at (10, 0, 20), behind the
            // first stag.
            StagAI stag = Animal("Stag" + i, 10 * i, 0, 0).AddComponent<StagAI>();
            stag.waypoint = Waypoints(stag);
            stag.idleAnim = Clip("idle");
            stag.walkAnim = Clip("walk");
            stag.runAnim = Clip("run");
            stag.deathAnim = Clip("death");
            stag.hitAnim = Clip("hit");
            stag.patrolSpeed = 3;
            stag.pauseDuration = 1;
        }
        Elephant elephant = Animal("Elephant", 10, 0, 20).AddComponent<Elephant>();
        elephant.waypoint = Waypoints(elephant);
        elephant.idleAnim = Clip("idle");
        elephant.walkAnim = Clip("walk");
        elephant.deathAnim = Clip("death");
        elephant.pauseDuration = 1;
    }

    static void Birds()
    {
        Level();
        for (int i = 1; i <= 6; i++)
        {
            // Birds stand at x = 10 … 60 and height 10, so their waypoints are all at height 10
            // too.
            Bird_Ai bird = Animal("Bird" + i, 10 * i, 10, 0).AddComponent<Bird_Ai>();
            bird.waypoint = Waypoints(bird);
            bird.idleAnim = Clip("idle");
            bird.flyAnim = Clip("fly");
            bird.deathAnim = Clip("death");
            bird.hitAnim = Clip("hit");
            bird.pauseDuration = 1;
        }
    }
}
