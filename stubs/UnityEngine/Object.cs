/*
 * Stand-in for the Unity engine (no Unity package can be had here): the objects, components and
 * transforms that the game's scripts use. A destroyed object compares equal to null, as in Unity;
 * GameObjects made with `new` join the loaded scene, prefabs (Player.Prefab) stay out of it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Q = System.Numerics.Quaternion;
using V = System.Numerics.Vector3;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        public virtual string name { get; set; }

        static bool Alive(Object o)
        {
            return (object)o != null && !o.destroyed;
        }

        public static implicit operator bool(Object o)
        {
            return Alive(o);
        }

        public static bool operator ==(Object a, Object b)
        {
            if ((object)a == null || (object)b == null)
                return !Alive(a) && !Alive(b);
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        // Clones a GameObject into the scene: its name with "(Clone)", tag, layer, transform and
        // every component copied field by field.
        public static T Instantiate<T>(T original) where T : Object
        {
            var source = (GameObject)(Object)original;
            var copy = new GameObject(source.name + "(Clone)") { tag = source.tag, layer = source.layer };
            copy.components.Clear();
            foreach (var component in source.components)
            {
                // The copy is shallow, so a list or array field stays shared between the prefab
                // and the clone, unlike Unity, which gives the clone its own copies of serialized
                // lists and arrays.
                var clone = (Component)component.MemberwiseClone();
                clone.gameObject = copy;
                if (clone is MonoBehaviour behaviour)
                    behaviour.started = behaviour.live = false;
                copy.components.Add(clone);
            }
            copy.SetActive(source.activeSelf);
            return (T)(Object)copy;
        }

        // Removed at the end of the frame.
        public static void Destroy(Object obj)
        {
            // Only a GameObject is queued here, and a component passed in is ignored, unlike
            // Unity, which removes that component from its object.
            if (obj is GameObject gameObject)
                Player.destroyQueue.Add(gameObject);
        }

        public static T[] FindObjectsOfType<T>()
        {
            return Player.Active().SelectMany(o => o.components).OfType<T>().ToArray();
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool inScene;
        /// <summary>
        /// Any string is accepted here, unlike Unity, which throws when the tag is not defined in
        /// the project's tag list.
        /// </summary>
        public string tag = "Untagged";
        /// <summary>
        /// There is no range check here; Unity allows only layers 0 to 31 and reports an error for
        /// any other value.
        /// </summary>
        public int layer;

        public GameObject(string name) : this(name, true) { }

        internal GameObject(string name, bool inScene)
        {
            this.name = name;
            this.inScene = inScene;
            components.Add(new Transform { gameObject = this });
            if (inScene)
                Player.objects.Add(this);
        }

        public Transform transform => (Transform)components[0];
        public bool activeSelf { get; private set; } = true;
        public bool activeInHierarchy => activeSelf && inScene;

        public void SetActive(bool value)
        {
            activeSelf = value;
            foreach (var behaviour in components.OfType<MonoBehaviour>().ToList())
                behaviour.Refresh();
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            (component as MonoBehaviour)?.Refresh();
            return component;
        }

        public void SendMessage(string methodName)
        {
            foreach (var behaviour in components.OfType<MonoBehaviour>().ToList())
                Player.Send(behaviour, methodName);
        }

        public static GameObject Find(string name)
        {
            return Player.Active().FirstOrDefault(o => o.name == name);
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            return Player.Active().Where(o => o.tag == tag).ToArray();
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            return Player.Active().FirstOrDefault(o => o.tag == tag);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;

        public override string name
        {
            get => gameObject.name;
            set => gameObject.name = value;
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Behaviour : Component
    {
        bool on = true;

        // A disabled behaviour gets no Start, Update or FixedUpdate.
        public bool enabled
        {
            get => on;
            set
            {
                on = value;
                (this as MonoBehaviour)?.Refresh();
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;
        internal bool live;

        // Sends OnEnable or OnDisable when the behaviour starts or stops running in the scene.
        internal void Refresh()
        {
            bool on = enabled && gameObject.activeInHierarchy && !destroyed;
            if (Player.loading || on == live)
                return;
            live = on;
            Player.Send(this, on ? "OnEnable" : "OnDisable");
        }
    }

    public class Transform : Component
    {
        public Vector3 position { get; set; }
        public Q rotation { get; set; } = Q.Identity;

        public void Rotate(Vector3 eulers)
        {
            const float rad = MathF.PI / 180;
            rotation *= Q.CreateFromYawPitchRoll(eulers.y * rad, eulers.x * rad, eulers.z * rad);
        }

        public void Rotate(float xAngle, float yAngle, float zAngle)
        {
            Rotate(new Vector3(xAngle, yAngle, zAngle));
        }

        public void RotateAround(Vector3 point, Vector3 axis, float angle)
        {
            var turn = Q.CreateFromAxisAngle(V.Normalize(axis.ToNumerics()), angle * MathF.PI / 180);
            position = point + Vector3.FromNumerics(V.Transform((position - point).ToNumerics(), turn));
            rotation = turn * rotation;
        }

        public void LookAt(Vector3 worldPosition, Vector3 worldUp)
        {
            var forward = V.Normalize((worldPosition - position).ToNumerics());
            var right = V.Normalize(V.Cross(worldUp.ToNumerics(), forward));
            var up = V.Cross(forward, right);
            rotation = Q.CreateFromRotationMatrix(new System.Numerics.Matrix4x4(
                right.X, right.Y, right.Z, 0, up.X, up.Y, up.Z, 0, forward.X, forward.Y, forward.Z, 0, 0, 0, 0, 1));
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Class)]
    public class AddComponentMenu : Attribute
    {
        public AddComponentMenu(string menuName) { }
    }
}
