// The typed commands of the start: the player's taps, drags and slides, waits and a look at
// the scene. Tests drive the game through the same calls.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Example
{
    /// <summary>
    /// Turns typed lines into game input and printouts. Run splits a line into words, strips
    /// trailing numbers as arguments and passes the remaining words as an object name to Tap, Drag,
    /// Slide or Show, or waits or loads a scene through Host. Every lookup goes through Find, which
    /// sees only active objects, and each input step ends with Host.Frame so the game reacts before
    /// the next line.
    /// </summary>
    public static class Commands
    {
        /// <summary>The n-th (from 1) active object so named, or null.</summary>
        public static GameObject Find(string name, int n = 1)
        {
            // Skip(n - 1) counts from 1, so n = 2 skips the first match; an n of 0 or below skips
            // nothing and gives the first.
            return Host.Objects.Where(go => go.name == name && go.activeInHierarchy).Skip(n - 1).FirstOrDefault();
        }

        /// <summary>Its Button's onClick, each IPointerDownHandler's OnPointerDown, then OnMouseDown and OnMouseUp; then one frame.</summary>
        public static bool Tap(string name, int n = 1)
        {
            GameObject go = Find(name, n);
            if (!go) return false;
            Button button = go.GetComponent<Button>();
            // The Button's listeners run first, then the pointer handlers and mouse messages, so
            // all three kinds of receiver on one object fire.
            if (button) button.onClick.Invoke();
            foreach (IPointerDownHandler handler in go.GetComponents<IPointerDownHandler>())
                Host.Guard(() => handler.OnPointerDown(new PointerEventData()));
            go.SendMessage("OnMouseDown", null, SendMessageOptions.DontRequireReceiver);
            go.SendMessage("OnMouseUp", null, SendMessageOptions.DontRequireReceiver);
            Host.Frame();
            return true;
        }

        /// <summary>Presses on the object, moves the pointer to world (x, y) over the first half second, holds it there until seconds have passed, releases; then one frame.</summary>
        public static bool Drag(string name, float x, float y, float seconds = 0.5f)
        {
            GameObject go = Find(name);
            if (!go) return false;
            Camera cam = Camera.main;
            Vector3 from = cam.WorldToScreenPoint(go.transform.position);
            Vector3 to = cam.WorldToScreenPoint(new Vector3(x, y, 0f));
            Host.Press(from);
            go.SendMessage("OnMouseDown", null, SendMessageOptions.DontRequireReceiver);
            // round(seconds × 60) frames run, while the fraction i / 30 reaches 1 at frame 30 and
            // Vector3.Lerp clamps it there: seconds = 2 gives 120 frames, arriving at frame 30 and
            // holding for 90; seconds = 0.2 gives 12 frames and stops 12/30 of the way.
            for (int i = 1; i <= (int)Math.Round(seconds * 60f); i++)
            {
                Host.Move(Vector3.Lerp(from, to, i / 30f));
                Host.Frame();
            }
            Host.Release();
            // Checked again because the object may have been destroyed during the drag frames.
            if (go) go.SendMessage("OnMouseUp", null, SendMessageOptions.DontRequireReceiver);
            Host.Frame();
            return true;
        }

        public static bool Slide(string name, float value)
        {
            GameObject go = Find(name);
            Slider slider = go ? go.GetComponent<Slider>() : null;
            if (!slider) return false;
            slider.value = value;
            Host.Frame();
            return true;
        }

        /// <summary>The active objects (or the named one and what is under it) as an indented tree.</summary>
        public static bool Show(string name = null)
        {
            // With no name the roots are the active top-level objects; with a name the single root
            // is that object, which may be a child.
            GameObject[] roots = name == null
                ? Host.Objects.Where(go => !go.transform.parent && go.activeInHierarchy).ToArray()
                : new[] { Find(name) };
            if (!roots[0]) return false;
            foreach (GameObject root in roots) Print(root, 0);
            return true;
        }

        static void Print(GameObject go, int depth)
        {
            List<string> parts = new List<string> { new string(' ', depth * 2) + go.name, go.transform.position.ToString() };
            SpriteRenderer sprite = go.GetComponent<SpriteRenderer>();
            Image image = go.GetComponent<Image>();
            if (sprite && sprite.sprite) parts.Add("sprite=" + sprite.sprite.name);
            if (image && image.sprite) parts.Add("sprite=" + image.sprite.name);
            TextMesh text = go.GetComponent<TextMesh>();
            if (text) parts.Add("text=\"" + text.text + "\"");
            Slider slider = go.GetComponent<Slider>();
            // Invariant culture keeps a dot as the decimal point whatever the machine's locale.
            if (slider) parts.Add("value=" + slider.value.ToString(CultureInfo.InvariantCulture));
            Renderer renderer = go.GetComponent<Renderer>();
            if (renderer)
            {
                parts.Add("color=" + renderer.material.color);
                Vector4 hsva = renderer.material.GetVector("_HSVAAdjust");
                if (hsva.x != 0 || hsva.y != 0 || hsva.z != 0 || hsva.w != 0) parts.Add("_HSVAAdjust=" + hsva);
            }
            foreach (AudioSource source in go.GetComponents<AudioSource>())
                if (source.isPlaying) parts.Add("plays=" + source.clip.name + (source.mute ? " (muted)" : ""));
            Camera cam = go.GetComponent<Camera>();
            if (cam) parts.Add("size=" + cam.orthographicSize.ToString("0.##", CultureInfo.InvariantCulture));
            Console.WriteLine(string.Join(" ", parts));
            for (int i = 0; i < go.transform.childCount; i++)
                if (go.transform.GetChild(i).gameObject.activeSelf) Print(go.transform.GetChild(i).gameObject, depth + 1);
        }

        /// <summary>Runs one typed line; false on quit. A name may hold spaces ("Main Camera").</summary>
        public static bool Run(string line)
        {
            // Runs of spaces count as one separator because empty entries are dropped; a blank
            // line does nothing.
            string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (w.Length == 0) return true;
            // numbers counts how many words at the end, after the command word, parse as
            // invariant-culture floats: 3 for "drag brush 1 2 3", 0 for "tap Main Camera".
            int numbers = w.Skip(1).Reverse().TakeWhile(x => float.TryParse(x, NumberStyles.Float, CultureInfo.InvariantCulture, out _)).Count();
            string Name(int trailing) { return string.Join(" ", w.Skip(1).Take(w.Length - 1 - trailing)); }
            float At(int fromEnd) { return Number(w[w.Length - fromEnd]); }
            string name = Name(0);
            bool known;
            switch (w[0])
            {
                case "quit": return false;
                case "tap" when w.Length >= 2:
                    // A trailing number picks the n-th match: "tap hair0 2" taps the second hair0.
                    // "tap 5" treats 5 as the name, and fractions truncate, 2.7 giving 2.
                    int n = numbers > 0 && w.Length > 2 ? (int)At(1) : 1;
                    name = Name(numbers > 0 && w.Length > 2 ? 1 : 0);
                    known = Tap(name, n);
                    break;
                case "drag" when numbers >= 2 && w.Length >= 4:
                    // A third trailing number is the duration: "drag brush 1 2 3" gives name
                    // brush, x = 1, y = 2 and 3 seconds; "drag brush 1 2" keeps 0.5 seconds.
                    int seconds = numbers >= 3 && w.Length >= 5 ? 1 : 0;
                    name = Name(2 + seconds);
                    known = Drag(name, At(2 + seconds), At(1 + seconds), seconds == 1 ? At(1) : 0.5f);
                    break;
                case "slide" when numbers >= 1 && w.Length >= 3:
                    name = Name(1);
                    known = Slide(name, At(1));
                    break;
                // Any other count of trailing numbers, as in "wait" or "wait 1 2", falls through
                // to the unknown-command message, as do the other guarded cases when their counts
                // are short.
                case "wait" when numbers == 1:
                    Host.Run(At(1));
                    return true;
                case "show":
                    known = Show(w.Length > 1 ? name : null);
                    break;
                case "load" when w.Length >= 2:
                    Application.LoadLevel(name);
                    Host.Frame();
                    return true;
                default:
                    Console.WriteLine("Unknown command: " + line + " (tap, drag, slide, wait, show, load, quit)");
                    return true;
            }
            // name holds the name left after numbers were stripped, so the message shows what was
            // looked up.
            if (!known) Console.WriteLine("No active object named " + name + (w[0] == "slide" ? " with a Slider" : ""));
            return true;
        }

        static float Number(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }
    }
}
