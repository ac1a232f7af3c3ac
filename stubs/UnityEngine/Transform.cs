// Stand-in for UnityEngine.Transform: position is the parent's position plus localPosition
// (parents' rotation and scale are not applied); rotation and scale are kept as set.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component, IEnumerable
    {
        internal Transform parentValue;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        Quaternion rot = Quaternion.identity;
        public Vector3 localScale = Vector3.one;

        public Vector3 position
        {
            get => parentValue == null ? localPosition : parentValue.position + localPosition;
            set => localPosition = parentValue == null ? value : value - parentValue.position;
        }
        public Quaternion rotation { get => rot; set => rot = value; }
        public Quaternion localRotation { get => rot; set => rot = value; }
        public Vector3 eulerAngles { get => rot.eulerAngles; set => rot = Quaternion.Euler(value); }
        public Vector3 localEulerAngles { get => rot.eulerAngles; set => rot = Quaternion.Euler(value); }
        public Vector3 forward => rot.Normalized() * Vector3.forward;
        public Vector3 right => rot.Normalized() * Vector3.right;
        public Vector3 up => rot.Normalized() * Vector3.up;

        public Transform parent { get => parentValue; set => SetParent(value); }
        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];
        /// <summary>
        /// Matches only a direct child's exact name; Unity's Find also follows a slash-separated
        /// path to deeper descendants.
        /// </summary>
        public Transform Find(string n)
        {
            foreach (Transform c in children) if (c.gameObject.name == n) return c;
            return null;
        }

        /// <summary>Keeps the world position.</summary>
        public void SetParent(Transform p) => SetParent(p, true);
        public void SetParent(Transform p, bool worldPositionStays)
        {
            Vector3 world = position;
            bool wasActive = gameObject.activeInHierarchy;
            parentValue?.children.Remove(this);
            parentValue = p;
            p?.children.Add(this);
            if (worldPositionStays) position = world;
            if (gameObject.activeInHierarchy != wasActive) Engine.ActiveChanged(gameObject, !wasActive);
        }

        /// <summary>
        /// Adds the offset to localPosition as it is, whereas Unity's Translate(Vector3) moves
        /// along the object's own rotated axes by default.
        /// </summary>
        public void Translate(Vector3 t) => localPosition += t;
        public void Translate(float x, float y, float z) => Translate(new Vector3(x, y, z));

        internal IEnumerable<GameObject> SelfAndDescendants()
        {
            yield return gameObject;
            foreach (Transform c in children.ToArray())
                foreach (GameObject g in c.SelfAndDescendants()) yield return g;
        }
        public IEnumerator GetEnumerator() => children.ToArray().GetEnumerator();
    }
}
