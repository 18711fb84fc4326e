// Stands in for the Unity engine (not rebuilt here): a scene object, its components and messages.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class GameObject : Object
    {
        // Every object that is not destroyed, whichever scene it belongs to.
        internal static readonly List<GameObject> all = new List<GameObject>();

        internal readonly List<Component> components = new List<Component>();

        public string tag = "Untagged";
        public Transform transform { get; }
        public bool activeSelf { get; private set; } = true;
        public Scene scene { get; internal set; }

        public GameObject(string name)
        {
            this.name = name;
            scene = SceneManager.GetActiveScene();
            transform = (Transform)AddComponent(typeof(Transform));
            all.Add(this);
        }

        public void SetActive(bool value)
        {
            // This stub only sets the flag. Unity also sends OnDisable or OnEnable to the object's
            // scripts.
            activeSelf = value;
        }

        public Component AddComponent(Type componentType)
        {
            Component component = (Component)Activator.CreateInstance(componentType);
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T[] GetComponents<T>()
        {
            return components.OfType<T>().ToArray();
        }

        // Calls the method of that name, private or public, on each script of this object.
        public void SendMessage(string methodName, object value = null)
        {
            foreach (MonoBehaviour script in GetComponents<MonoBehaviour>()) {
                MethodInfo method = script.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                // With no receiver this stub does nothing, whereas Unity's default option logs an
                // error.
                if (method != null) {
                    object[] arguments = method.GetParameters().Length == 0 ? null : new[] { value };
                    method.Invoke(script, BindingFlags.DoNotWrapExceptions, null, arguments, null);
                }
            }
        }

        public static GameObject Find(string name)
        {
            return InActiveScene().FirstOrDefault(g => g.name == name);
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            return InActiveScene().FirstOrDefault(g => g.tag == tag);
        }

        static IEnumerable<GameObject> InActiveScene()
        {
            return all.Where(g => g.activeSelf && g.scene.handle == SceneManager.GetActiveScene().handle);
        }
    }
}
