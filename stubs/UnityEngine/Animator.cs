// Stand-in for Unity's Animator, renderers and material property blocks: parameters are kept,
// nothing is drawn. Animation clips come from the host (trigger name, event function, time, clip
// length), as an animation clip would deliver them: SetTrigger of such a trigger starts its clip, which
// sends the event function to the Animator's object after that time and plays to its length (scaled by
// speed). A trigger is one flag that one transition consumes: set again while its clip plays, it starts
// nothing.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        public float speed = 1f;
        Dictionary<string, bool> bools = new Dictionary<string, bool>();
        Dictionary<string, int> ints = new Dictionary<string, int>();
        List<(string trigger, string function, float time)> events = new List<(string, string, float)>();
        Dictionary<string, float> clipLengths = new Dictionary<string, float>();
        // A clone starts in the default state, with no clip playing.
        [System.NonSerialized] internal List<string> playing = new List<string>();

        /// <summary>Host side: what the trigger's clip would send, and when, and the clip's length.</summary>
        public void AddEvent(string trigger, string function, float time, float length)
        {
            events.Add((trigger, function, time));
            clipLengths[trigger] = length;
        }

        public void SetBool(string n, bool v) => bools[n] = v;
        public void SetInteger(string n, int v) => ints[n] = v;
        public void SetTrigger(string n)
        {
            if (playing.Contains(n) || !clipLengths.TryGetValue(n, out float length)) return;
            playing.Add(n);
            foreach (var e in events)
                if (e.trigger == n) Engine.AnimatorEvent(this, n, e.function, e.time);
            Engine.AnimatorEvent(this, n, null, length);
        }
        public void Update(float deltaTime) { }
    }

    public class MaterialPropertyBlock
    {
        public Dictionary<string, Color> colors = new Dictionary<string, Color>();
        public Dictionary<string, float> floats = new Dictionary<string, float>();
        public void SetColor(string n, Color c) => colors[n] = c;
        public void SetFloat(string n, float f) => floats[n] = f;
        public Color GetColor(string n) => colors.TryGetValue(n, out Color c) ? c : default;
        public float GetFloat(string n) => floats.TryGetValue(n, out float f) ? f : 0f;
        public void Clear() { colors.Clear(); floats.Clear(); }
    }

    public class Renderer : Component
    {
        public int sortingOrder;
        MaterialPropertyBlock block = new MaterialPropertyBlock();
        public void SetPropertyBlock(MaterialPropertyBlock p)
        {
            block = new MaterialPropertyBlock();
            foreach (var c in p.colors) block.colors[c.Key] = c.Value;
            foreach (var f in p.floats) block.floats[f.Key] = f.Value;
        }
        public void GetPropertyBlock(MaterialPropertyBlock p)
        {
            p.Clear();
            foreach (var c in block.colors) p.colors[c.Key] = c.Value;
            foreach (var f in block.floats) p.floats[f.Key] = f.Value;
        }
    }
    public class MeshRenderer : Renderer { }
    public class SpriteRenderer : Renderer
    {
        public Color color = Color.white;
        public Sprite sprite;
    }
}

