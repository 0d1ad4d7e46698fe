// A stand-in for the Unity engine (not Unity): only the members that the scripts and the example call.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        internal void Send(string methodName) => GetType().GetMethod(methodName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance)?.Invoke(this, null);
    }

    public class Behaviour : Component
    {
        private bool isEnabled = true;

        // as in Unity, enabling calls OnEnable at once
        public bool enabled
        {
            get => isEnabled;
            // Unlike Unity, turning the flag to false calls no OnDisable here, and turning it to
            // true calls OnEnable with no check that the GameObject is active.
            set
            {
                bool enabling = value && !isEnabled;
                isEnabled = value;
                if (enabling)
                    Send("OnEnable");
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
    }

    public class Transform : Component
    {
        public Vector3 localPosition { get; set; }
    }

    public class GameObject : Object
    {
        private readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
        }

        public Transform transform { get; }

        /// <summary>
        /// Unlike Unity, which runs Awake and OnEnable as soon as a script is added, this stub
        /// calls neither, so the host sends them itself after filling the fields.
        /// </summary>
        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() => components.Find(c => c is T) is T found ? found : default;

        // calls the method of that name, public or private, on each component: how the host delivers Awake, OnEnable and Update
        public void SendMessage(string methodName)
        {
            // Unity logs an error by default when no component has the method; this stub silently
            // skips any component that lacks it.
            foreach (Component c in components.ToArray())
                c.Send(methodName);
        }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public float sqrMagnitude => x * x + y * y + z * z;

        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);

        public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => new Vector3(Mathf.Lerp(a.x, b.x, t), Mathf.Lerp(a.y, b.y, t), Mathf.Lerp(a.z, b.z, t));

        public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
    }

    public static class Mathf
    {
        public static float Sqrt(float f) => MathF.Sqrt(f);
        public static float Pow(float f, float p) => MathF.Pow(f, p);
        public static float Abs(float f) => Math.Abs(f);
        public static float Lerp(float a, float b, float t) => a + (b - a) * Math.Clamp(t, 0f, 1f);
    }

    public static class Time
    {
        // set by the host each frame
        public static float deltaTime { get; set; }
    }

    public class Sprite : Object
    {
    }

    public class SerializeField : Attribute
    {
    }

    public class AddComponentMenu : Attribute
    {
        public AddComponentMenu(string menuName, int order = 0)
        {
            componentMenu = menuName;
            componentOrder = order;
        }

        public string componentMenu { get; }
        public int componentOrder { get; }
    }
}
