// The host: registers the assets, builds scenes, delivers typed input and steps frames of 0.02 s.
// Tests drive the game through the same calls.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Player
{
    /// <summary>
    /// All state lives in UnityEngine.Engine and Input. Host only sequences calls on them, so Start
    /// must run before any other member.
    /// </summary>
    public static class Host
    {
        /// <summary>
        /// Every Frame advances the engine by this fixed step, and Wait turns seconds into a count
        /// of these steps.
        /// </summary>
        public const float FrameTime = 0.02f;
        public static bool Quit => UnityEngine.Engine.QuitRequested;

        /// <summary>A fresh engine with the assets registered and scene 0 loaded. savePath: the save folder
        /// (Application.persistentDataPath); null keeps the default.</summary>
        public static void Start(string savePath = null, int seed = 1)
        {
            UnityEngine.Engine.Reset();
            if (savePath != null) Application.persistentDataPath = savePath;
            UnityEngine.Random.InitState(seed);
            UnityEngine.Engine.Scenes = Scenes.BuildOrder;
            UnityEngine.Engine.SceneBuilder = Scenes.Build;
            // Assets are registered before the first Load, because the scene builders read
            // GameAssets statics such as ASCard and StoreCard.
            GameAssets.Register();
            Load(Scenes.BuildOrder[0]);
        }

        public static void Load(string scene)
        {
            UnityEngine.Engine.LoadScene(scene);
            Frame();
        }

        /// <summary>One frame; a scene loaded at its end gets its first frame too, as in Unity, before any
        /// further input.</summary>
        public static void Frame()
        {
            // If the step loaded a scene, the load count changes and Frame runs again at once.
            // This recurses for as long as each new frame triggers another load.
            int loads = UnityEngine.Engine.LoadCount;
            UnityEngine.Engine.Step(FrameTime);
            // EndFrame comes after the step, so input set before Frame is seen during that step.
            Input.EndFrame();
            if (UnityEngine.Engine.LoadCount != loads) Frame();
        }

        public static void Wait(float seconds)
        {
            // The count is rounded: 1 s gives 50 frames, 0.03 s gives 2, and 0.01 s gives 0
            // (Math.Round sends 0.5 to the even number, 0). The loop also stops early once quit is
            // requested.
            int frames = (int)Math.Round(seconds / FrameTime);
            for (int i = 0; i < frames && !Quit; i++) Frame();
        }

        /// <summary>Runs one command line; returns what it prints.</summary>
        public static string Run(string line)
        {
            string[] w = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (w.Length == 0) return "";
            CultureInfo ci = CultureInfo.InvariantCulture;
            try
            {
                // A missing argument throws IndexOutOfRangeException and a malformed number throws
                // FormatException. Both become "bad command" below, while any other exception
                // propagates to the caller.
                switch (w[0])
                {
                    case "load": Load(w[1]); return "";
                    case "look": return Look();
                    case "click": return Click(string.Join(" ", w.Skip(1)));
                    case "tap": Tap(float.Parse(w[1], ci), float.Parse(w[2], ci)); return "";
                    case "type": return Type(w[1], string.Join(" ", w.Skip(2)));
                    case "pick": return Pick(w[1], int.Parse(w[2]));
                    // The axis name is every word between the command and the last word, so "axis
                    // Mouse X 0.5" sets "Mouse X" to 0.5. A bare "axis" tries to parse "axis" as
                    // the value and ends as a bad command.
                    case "axis": Input.SetAxis(string.Join(" ", w.Skip(1).Take(w.Length - 2)), float.Parse(w[w.Length - 1], ci)); return "";
                    case "hold": Input.SetButton(Button(w[1]), true); return "";
                    case "release": Input.SetButton(Button(w[1]), false); return "";
                    case "wait": Wait(float.Parse(w[1], ci)); return "";
                    case "quit": UnityEngine.Engine.QuitRequested = true; return "";
                    default: return "unknown command: " + w[0] + "\n";
                }
            }
            catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException)
            {
                return "bad command: " + line + "\n";
            }
        }

        /// <summary>
        /// "right" or "1" maps to 1, "middle" or "2" maps to 2, and any other word maps to 0, the
        /// left button.
        /// </summary>
        static int Button(string b) => b == "right" || b == "1" ? 1 : b == "middle" || b == "2" ? 2 : 0;

        /// <summary>A touch and a left click that end at screen point (x, y), then one frame.</summary>
        public static void Tap(float x, float y)
        {
            Input.Tap(new Vector2(x, y));
            Frame();
        }

        /// <summary>A pointer click on the object (by its number in `look` or its name), then one frame.</summary>
        public static string Click(string target)
        {
            GameObject g = Find(target);
            if (g == null) return "nothing to click: " + target + "\n";
            EventSystem.Click(g);
            Frame();
            return "";
        }

        public static string Type(string name, string text)
        {
            GameObject g = Find(name);
            // This takes the first Text in the object or its children, so a field whose text sits
            // on a child still works. The text is set directly, and no frame is stepped.
            Text t = g?.GetComponentInChildren<Text>();
            if (t == null) return "no input field: " + name + "\n";
            t.text = text;
            return "";
        }

        public static string Pick(string name, int index)
        {
            Dropdown d = Find(name)?.GetComponent<Dropdown>();
            if (d == null) return "no dropdown: " + name + "\n";
            UnityEngine.Engine.Guard(() => d.value = index);
            return "";
        }

        /// <summary>The active scene objects that show something, in creation order.</summary>
        public static List<GameObject> Shown() => UnityEngine.Engine.SceneObjects().Where(g => g.activeInHierarchy && Describe(g) != null).ToList();

        public static GameObject Find(string target)
        {
            var shown = Shown();
            // A numeric target is a 1-based index into the same list Look prints; out of range
            // gives null. An object whose name is a number can therefore not be found by that
            // name.
            if (int.TryParse(target, out int n)) return n >= 1 && n <= shown.Count ? shown[n - 1] : null;
            // Lookup order: a shown object by name, then any active object by name (even one that
            // Describe skips), then a shown object whose text or sprite name matches.
            return shown.FirstOrDefault(g => g.name == target)
                ?? UnityEngine.Engine.SceneObjects().FirstOrDefault(g => g.name == target && g.activeInHierarchy)
                ?? shown.FirstOrDefault(g => g.GetComponent<Text>()?.text == target || g.GetComponent<Image>()?.sprite?.name == target);
        }

        public static string Look()
        {
            var sb = new StringBuilder();
            sb.Append("scene ").Append(UnityEngine.SceneManagement.SceneManager.GetActiveScene().name)
              .Append("  time x").Append(Time.timeScale.ToString(CultureInfo.InvariantCulture)).Append('\n');
            int i = 0;
            // The numbers match Find only while the scene is unchanged, since both number the list
            // from Shown.
            foreach (GameObject g in Shown()) sb.Append('[').Append(++i).Append("] ").Append(Describe(g)).Append('\n');
            return sb.ToString();
        }

        static string Xyz(Vector3 p) => $"({p.x:0.0},{p.y:0.0},{p.z:0.0})";

        /// <summary>
        /// A null result means there is nothing to show, and that is what keeps an object out of
        /// Shown, Look and numbered Find.
        /// </summary>
        static string Describe(GameObject g)
        {
            var parts = new List<string>();
            MainController unit = g.GetComponent<MainController>();
            if (unit != null)
            {
                parts.Add($"unit {g.name} team={g.tag} pos={Xyz(g.transform.position)} hp={unit.当前血量:0.#}");
                // The catalogue entry text is added only in the 图鉴 game mode.
                if (MenuController.Instance != null && MenuController.Instance.GameMode == "图鉴" && unit.role != null)
                    parts.Add("\"" + unit.role.roleName + ": " + unit.图鉴信息 + "\"");
            }
            Camera cam = g.GetComponent<Camera>();
            if (cam != null)
            {
                parts.Add($"camera pos={Xyz(g.transform.position)} angles={Xyz(g.transform.eulerAngles)}");
            }
            if (g.GetComponent<UnityEngine.UI.Button>() != null) parts.Add("[button]");
            if (g.GetComponent<Dropdown>() is Dropdown dd)
                parts.Add("[dropdown] " + string.Join(" | ", dd.options.Select((o, k) => k + ":" + o.text)));
            Text text = g.GetComponent<Text>();
            if (text != null) parts.Add("\"" + text.text + "\"" + (text.color != Color.white ? " " + text.color : ""));
            Image img = g.GetComponent<Image>();
            // An image is listed only if it has a sprite, a non-white colour or a partial fill, so
            // a plain button image shows just its [button] tag. The fill is floored at 0 in the
            // output, so -0.2 prints fill=0.00.
            if (img != null && (img.sprite != null || img.color != Color.white || img.fillAmount < 1))
                parts.Add("<" + (img.sprite != null ? img.sprite.name : "image") + ">" + (img.color != Color.white ? " " + img.color : "")
                    + (img.fillAmount < 1 ? $" fill={Math.Max(0, img.fillAmount):0.00}" : ""));
            SpriteRenderer sr = g.GetComponent<SpriteRenderer>();
            if (sr != null && sr.sprite != null)
                parts.Add($"<{sr.sprite.name}> at {Xyz(g.transform.position)}" + (sr.color != Color.white ? " " + sr.color : ""));
            if (parts.Count == 0) return null;
            return g.name + ": " + string.Join(" ", parts);
        }
    }
}
