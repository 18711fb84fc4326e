// Stands in for the Unity engine (not rebuilt here): the base of everything the engine owns.
using System;
using System.Linq;

namespace UnityEngine
{
    public class MissingReferenceException : Exception
    {
        public MissingReferenceException(string message) : base(message)
        {
        }
    }

    public class Object
    {
        internal bool destroyed;

        public virtual string name { get; set; }

        // Null and destroyed objects count as false, and as equal to null.
        public static implicit operator bool(Object exists)
        {
            return (object)exists != null && !exists.destroyed;
        }

        public static bool operator ==(Object a, Object b)
        {
            if (!a || !b) {
                return !a && !b;
            }
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public override bool Equals(object other)
        {
            return other is Object o && this == o;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            GameObject clone = new GameObject(original.name + "(Clone)");
            clone.tag = original.tag;
            clone.transform.position = position;
            clone.transform.rotation = rotation;
            foreach (Component component in original.GetComponents<Component>().Where(c => !(c is Transform))) {
                // The copy is shallow, so its reference fields still point at the original's
                // targets. Unity remaps references inside the cloned object.
                Component copy = (Component)component.MemberwiseClone();
                copy.gameObject = clone;
                clone.components.Add(copy);
            }
            return clone;
        }

        public static void Destroy(Object obj)
        {
            // Destruction takes effect at once in this stub, while Unity delays it until after the
            // current Update loop.
            obj.destroyed = true;
            if (obj is GameObject gameObject) {
                GameObject.all.Remove(gameObject);
                gameObject.components.ForEach(c => c.destroyed = true);
            }
        }
    }
}
