// Scene-building helpers for the host: plain GameObjects with the components a Unity scene would
// hold, and Buttons whose onClick calls the script method a scene would wire to them.
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Player
{
    public static class Ui
    {
        public static GameObject Obj(string name, Transform parent = null, Vector3 position = default)
        {
            var g = new GameObject(name);
            if (parent != null) g.transform.SetParent(parent, false);
            g.transform.localPosition = position;
            return g;
        }

        public static T Add<T>(string name, Transform parent = null, Vector3 position = default) where T : Component =>
            Obj(name, parent, position).AddComponent<T>();

        public static Text Text(string name, Transform parent, string text = "")
        {
            Text t = Add<Text>(name, parent);
            t.text = text;
            return t;
        }

        public static GameObject Panel(string name, Transform parent, bool active = true)
        {
            GameObject g = Obj(name, parent);
            g.AddComponent<Image>().sprite = UnityEngine.Sprite.Create(name);
            g.SetActive(active);
            return g;
        }

        public static GameObject Button(string name, Transform parent, UnityAction onClick)
        {
            GameObject g = Obj(name, parent);
            g.AddComponent<Image>();
            g.AddComponent<UnityEngine.UI.Button>().onClick.AddListener(onClick);
            return g;
        }

        /// <summary>A card prefab: an Image to click on, with the card's script.</summary>
        public static T Card<T>(string name) where T : Component
        {
            var g = new GameObject(name);
            g.AddComponent<Image>();
            return g.AddComponent<T>();
        }

        /// <summary>An image with a blank placeholder sprite of that name.</summary>
        public static Image Image(string name, Transform parent, string sprite = null)
        {
            Image i = Add<Image>(name, parent);
            if (sprite != null) i.sprite = UnityEngine.Sprite.Create(sprite);
            return i;
        }
    }
}
