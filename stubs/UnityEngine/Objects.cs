// Stand-in for the engine's objects and components: names, tags, activity, messages, and the
// components the scripts read (plain values, no physics).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        public static Object FindObjectOfType(Type type)
        {
            return Engine.Active().SelectMany(o => o.components).FirstOrDefault(type.IsInstanceOfType);
        }

        public static void Destroy(Object o)
        {
            Engine.destroyed.Add(o);
        }

        public static void DontDestroyOnLoad(Object o)
        {
            Engine.kept.Add(o as GameObject ?? ((Component)o).gameObject);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform { get { return gameObject.transform; } }
        public Rigidbody rigidbody { get { return gameObject.GetComponent<Rigidbody>(); } }
        public Collider collider { get { return gameObject.collider; } }

        public bool CompareTag(string tag)
        {
            return gameObject.tag == tag;
        }

        public void SendMessage(string method, object value = null)
        {
            gameObject.SendMessage(method, value);
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public static void print(object message)
        {
            Debug.Log(message);
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public bool activeSelf = true;
        public readonly List<Component> components = new List<Component>();
        public Transform transform;
        public Collider collider { get { return GetComponent<Collider>(); } }
        public Camera camera { get { return GetComponent<Camera>(); } }

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public static GameObject Find(string name)
        {
            return Engine.Active().FirstOrDefault(o => o.name == name);
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            // Any tag string works and an unknown one gives an empty array, unlike Unity, which
            // throws for a tag that is not defined.
            return Engine.Active().Where(o => o.tag == tag).ToArray();
        }

        public void SetActive(bool value)
        {
            // Only sets the flag: no OnEnable or OnDisable is called, unlike Unity, which calls
            // them when an object is activated or deactivated.
            activeSelf = value;
        }

        internal T GetComponent<T>() where T : Component
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public Component GetComponent(string type)
        {
            return components.FirstOrDefault(c => c.GetType().Name == type);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        // Calls the method on every script of the object; none there is an error, as in the engine.
        public void SendMessage(string method, object value = null)
        {
            bool received = false;
            foreach (MonoBehaviour script in components.OfType<MonoBehaviour>().ToList())
                received |= Engine.Call(script, method, value);
            if (!received)
                Engine.Print("error SendMessage " + method + " has no receiver on " + name);
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Vector3 eulerAngles;

        // No object has a parent here, so the local position is the position.
        public Vector3 localPosition
        {
            get { return position; }
            set { position = value; }
        }

        public Vector3 forward
        {
            get
            {
                // Built from yaw alone, so pitch and roll never tilt forward, unlike Unity, where
                // forward follows the full rotation.
                double a = eulerAngles.y * Math.PI / 180;
                return new Vector3((float)Math.Sin(a), 0, (float)Math.Cos(a));
            }
        }
    }

    public class Collider : Component
    {
        public bool isTrigger;
    }

    public class WheelCollider : Collider
    {
        public float rpm;
        public float motorTorque;
        public float steerAngle;
    }

    public class Rigidbody : Component
    {
        public Vector3 centerOfMass;
        public float drag;
        public Vector3 velocity;
    }

    public class Camera : Behaviour
    {
    }

    public class Collision
    {
        public Collider collider;
    }
}
