// A plain stand-in for the Unity engine: only what src/Player.cs and the start call.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
    /// <summary>
    /// Holds engine state in plain fields that the example and tests set and read directly:
    /// components in a list, prefs in a dictionary, and scene loads as an index.
    /// </summary>
    public class Object {
        public string name;
        public bool destroyed;
        public static void Destroy(Object obj) { obj.destroyed = true; }
    }

    public class GameObject : Object {
        private List<Component> components = new();

        public T AddComponent<T>() where T : Component, new() {
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T[] GetComponents<T>() { return components.OfType<T>().ToArray(); }

        // As the engine does, private methods too.
        public void SendMessage(string methodName, object value) {
            foreach (Component component in components) {
                MethodInfo method = component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                method?.Invoke(component, method.GetParameters().Length == 0 ? null : new[] { value });
            }
        }
    }

    public class Component : Object {
        public GameObject gameObject;

        public T GetComponent<T>() { return GetComponents<T>().FirstOrDefault(); }
        public T[] GetComponents<T>() { return gameObject.GetComponents<T>(); }
    }

    public class MonoBehaviour : Component { }

    public class Sprite : Object { }

    public class SpriteRenderer : Component { public Sprite sprite; }

    public class Collider2D : Component { }

    public class Collision2D { public GameObject gameObject; }

    public struct JointMotor2D { public float motorSpeed, maxMotorTorque; }

    public class WheelJoint2D : Component { public bool useMotor; public JointMotor2D motor; }

    public static class Debug { public static void Log(object message) { System.Console.WriteLine(message); } }

    public static class Input {
        public static bool tapped; // set by Level.Frame
        public static bool GetMouseButtonDown(int button) { return button == 0 && tapped; }
    }

    public static class PlayerPrefs {
        private static Dictionary<string, int> values = new();

        public static int GetInt(string key) { return values.GetValueOrDefault(key); }
        public static void SetInt(string key, int value) { values[key] = value; }
    }
}

namespace UnityEngine.SceneManagement {
    public struct Scene { public int buildIndex; }

    public static class SceneManager {
        public static Scene activeScene;
        public static int? loadedScene; // cleared by Level.Load

        public static Scene GetActiveScene() { return activeScene; }
        /// <summary>
        /// Only records the index, unlike Unity, which replaces the scene's objects after the
        /// frame.
        /// </summary>
        public static void LoadScene(int sceneBuildIndex) { loadedScene = activeScene.buildIndex = sceneBuildIndex; }
    }
}

namespace UnityEngine.UI { }
