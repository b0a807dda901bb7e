// The start's input commands: frames N, click PATH, press PATH X Y, release PATH X Y, key NAME, screen, quit.
// PATH is the object's path in the hierarchy; name[i] picks the i-th child of that name.
using System;
using System.Globalization;
using System.IO;
using UnityEngine;

namespace Start
{
    /// <summary>
    /// Reads one text command at a time, feeds it to the UI as clicks, presses, releases or key
    /// presses, and advances the engine loop after each input so the game can react.
    /// </summary>
    public class Commands
    {
        /// <summary>
        /// Receives every reply: the unknown-command and missing-object messages and the screen
        /// text.
        /// </summary>
        readonly TextWriter _out;

        public Commands(TextWriter output) { _out = output; }

        public void Run(TextReader input)
        {
            string line;
            // The loop ends at end of input, when Application.QuitRequested is set (checked before
            // each read), or when Do returns false for "quit".
            while (!Application.QuitRequested && (line = input.ReadLine()) != null)
                if (!Do(line)) break;
        }

        // runs one command; false when the start should end
        public bool Do(string line)
        {
            // Runs of spaces count as one separator, so "  press  A/B 10 20" gives four parts; a
            // blank line gives none and is skipped. A path therefore cannot contain a space.
            string[] p = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (p.Length == 0) return true;
            switch (p[0])
            {
                case "frames":
                    EngineLoop.RunFrames(int.Parse(p[1]));
                    break;
                case "click":
                    // If the path is not found, only the message is written, but the frame below
                    // still runs.
                    Target(p, 1, go => UICamera.Click(go));
                    EngineLoop.Frame();
                    break;
                case "press":
                case "release":
                    // The invariant culture makes "12.5" parse the same on every locale. The
                    // coordinates are parsed before the target is looked up, so press and release
                    // need all four parts.
                    Vector2 pos = new Vector2(float.Parse(p[2], CultureInfo.InvariantCulture), float.Parse(p[3], CultureInfo.InvariantCulture));
                    Target(p, 1, go => { if (p[0] == "press") UICamera.Press(go, pos); else UICamera.Release(go, pos); });
                    EngineLoop.Frame();
                    break;
                case "key":
                    // Key names match KeyCode members without regard to case, so "space" gives
                    // KeyCode.Space; two frames then run.
                    Input.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), p[1], true));
                    EngineLoop.RunFrames(2);
                    break;
                case "screen":
                    // Write, not WriteLine: the screen text goes out exactly as NGUIScreen returns
                    // it.
                    _out.Write(NGUIScreen.Text());
                    break;
                case "quit":
                    return false;
                default:
                    // An unknown word is reported but does not end the run.
                    _out.WriteLine("unknown command: " + p[0]);
                    break;
            }
            return true;
        }

        void Target(string[] p, int i, Action<GameObject> act)
        {
            // A missing path argument counts as not found, and the message then names an empty
            // path.
            GameObject go = p.Length > i ? Find(p[i]) : null;
            if (go == null) _out.WriteLine("no object: " + (p.Length > i ? p[i] : ""));
            else act(go);
        }

        // a hierarchy path from a root; "name[i]" is the i-th child of that name
        public static GameObject Find(string path)
        {
            // While current is null, the segment is looked up among the scene roots rather than
            // among children.
            Transform current = null;
            foreach (string part in path.Split('/'))
            {
                string name = part;
                int index = 0;
                // The bracket must follow at least one character (b > 0). The index is read
                // between '[' and the last character: for "Item[2]", b is 4, so the substring is
                // from 5 with length 7-4-2 = 1, which gives "2".
                int b = part.IndexOf('[');
                if (b > 0)
                {
                    name = part.Substring(0, b);
                    index = int.Parse(part.Substring(b + 1, part.Length - b - 2));
                }
                Transform next = null;
                if (current == null)
                {
                    // index is decremented on each name match, so the match found when it reaches
                    // 0 wins. "Item[2]" picks the third "Item"; a plain name picks the first.
                    foreach (GameObject root in SceneBuilder.Roots())
                        if (root.name == name && index-- == 0) { next = root.transform; break; }
                }
                else
                {
                    // Only direct children are searched, in sibling order.
                    for (int c = 0; c < current.childCount; c++)
                        if (current.GetChild(c).name == name && index-- == 0) { next = current.GetChild(c); break; }
                }
                // One segment that is not found makes the whole lookup return null.
                if (next == null) return null;
                current = next;
            }
            return current.gameObject;
        }
    }
}
