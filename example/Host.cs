// The host's part: starts in Scenes/MainMenu and runs frames from commands read one a line.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

namespace Example
{
    public static class Host
    {
        /// <summary>Each UI button, by the name of its handler, and the behaviour that has it.</summary>
        public static readonly Dictionary<string, MonoBehaviour> buttons = new Dictionary<string, MonoBehaviour>();

        /// <summary>
        /// Loads the first scene, then runs one command per input line until input ends or
        /// Engine.quit is set, as Application.Quit does.
        /// </summary>
        public static void Main()
        {
            Console.OutputEncoding = System.Text.Encoding.UTF8;
            Start();
            string line;
            while (!Engine.quit && (line = Console.ReadLine()) != null) Run(line);
        }

        /// <summary>
        /// Scenes must be registered before loading, since Engine.Load looks the name up in
        /// Engine.scenes and an unknown name throws.
        /// </summary>
        public static void Start()
        {
            Engine.quit = false;
            Scenes.Register();
            Engine.Load("Scenes/MainMenu");
        }

        /// <summary>
        /// When names repeat, the last object of that name in Engine.objects wins, shown or hidden.
        /// Of the two objects Scenes names Target, only the later-listed one can be reached.
        /// Returns null after printing a notice when nothing matches.
        /// </summary>
        public static GameObject Find(string name)
        {
            GameObject g = Engine.objects.LastOrDefault(o => o.name == name);
            if (g == null) Engine.Print("no " + name + " in the scene");
            return g;
        }

        public static void Run(string line)
        {
            string[] a = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (a.Length == 0) return;
            // Only commands whose second word names an object look it up here. Find prints its own
            // notice, so the cases below just return on null.
            GameObject g = a.Length > 1 && a[0] != "key" && a[0] != "hold" && a[0] != "mouse" && a[0] != "move" && a[0] != "wait" ? Find(a[1]) : null;
            Transform player = Engine.objects.FirstOrDefault(o => o.tag == "Player")?.transform;
            if (player == null && (a[0] == "goto" || a[0] == "move")) { Engine.Print("no Player in the scene"); return; }
            switch (a[0])
            {
                case "key":
                case "hold":
                    if (!Enum.TryParse(a[1], out KeyCode k)) { Engine.Print("no key " + a[1]); return; }
                    Input.down.Add(k);
                    Input.held.Add(k);
                    // key lasts one frame. hold B 30 keeps B held for 30 frames, but down is true
                    // only in the first, because Frame clears it at its end.
                    for (int i = a[0] == "key" ? 1 : int.Parse(a[2]); i > 0; i--) Engine.Frame();
                    Input.held.Remove(k);
                    break;
                case "mouse":
                    KeyCode m = KeyCode.Mouse0 + int.Parse(a[1]);
                    // Any third word but down counts as a release, and up is set for one frame.
                    if (a[2] == "down") { Input.down.Add(m); Input.held.Add(m); }
                    else { Input.held.Remove(m); Input.up.Add(m); }
                    Engine.Frame();
                    break;
                case "click":
                    if (g == null) return;
                    // The object must be shown and registered by Scenes.Button. Engine.Call then
                    // runs the target's parameterless method of the same name in the physics step,
                    // e.g. BtnContinue on Game.
                    if (!g.activeInHierarchy || !buttons.TryGetValue(a[1], out MonoBehaviour handler)) { Engine.Print(a[1] + " is not shown"); return; }
                    Engine.Frame(() => Engine.Call(handler, a[1]));
                    break;
                case "enter":
                case "exit":
                    // This is decided before the frame runs: g must be shown and have an enabled
                    // Collider. So enter DoubleDoor sends nothing while that door's collider stays
                    // disabled.
                    Collider c = g?.GetComponent<Collider>();
                    bool open = c != null && c.enabled && g.activeInHierarchy;
                    Engine.Frame(() => { if (open) g.SendMessage(a[0] == "enter" ? "OnTriggerEnter" : "OnTriggerExit", player.GetComponent<Collider>()); });
                    break;
                case "hit":
                    // hit Target1 Coconut takes the last object named Coconut(Clone).
                    GameObject thing = Engine.objects.LastOrDefault(o => o.name == a[2] + "(Clone)");
                    if (g == null) return;
                    if (thing == null) { Engine.Print("no " + a[2] + " thrown"); return; }
                    Engine.Frame(() =>
                    {
                        g.SendMessage("OnCollisionEnter", new Collision { collider = thing.GetComponent<Collider>() });
                        thing.SendMessage("OnCollisionEnter", new Collision { collider = g.GetComponent<Collider>() });
                    });
                    break;
                case "goto":
                    if (g == null) return;
                    // For the NPC at z -50 turned 180 degrees, forward is (0, 0, -1), so the
                    // player lands at (0, 0, -52) facing +z.
                    player.position = g.transform.position + g.transform.forward * 2;
                    player.rotation = Quaternion.LookRotation(g.transform.position - player.position, Vector3.up);
                    Engine.Frame();
                    break;
                case "move":
                    player.position += new Vector3(Number(a[1]), Number(a[2]), Number(a[3]));
                    Engine.Frame();
                    break;
                case "wait":
                    // Runs 60 frames a second, rounded: wait 1.5 runs 90 frames, and wait 0.001
                    // runs none.
                    for (int i = (int)Math.Round(Number(a[1]) * 60); i > 0 && !Engine.quit; i--) Engine.Frame();
                    break;
                case "print":
                    if (g == null) return;
                    // Skips the first component; off marks a disabled Behaviour or Collider.
                    string parts = string.Join(", ", g.components.Skip(1).Select(p =>
                        p.GetType().Name + ((p as Behaviour)?.enabled == false || (p as Collider)?.enabled == false ? " off" : "")
                        + (p is Camera cam ? " size " + cam.orthographicSize : "")));
                    Engine.Print($"{g.name}: {(g.activeInHierarchy ? "shown" : "hidden")} at {g.transform.position} turned {g.transform.rotation.eulerAngles} scale {g.transform.localScale}; {parts}");
                    break;
                default:
                    Engine.Print("unknown command " + a[0]);
                    break;
            }
        }

        static float Number(string s) => float.Parse(s, CultureInfo.InvariantCulture);
    }
}
