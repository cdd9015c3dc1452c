// Stand-in for Unity 4's UnityEngine: objects and components, with only the members that src/ calls.
// It is not Unity; Engine.cs runs the frames.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; }

        // The only prefab is empty, so the copy is a new object with the prefab's name.
        public static Object Instantiate(Object original)
        {
            return new GameObject(original.name + "(Clone)");
        }

        public static void Destroy(Object obj, float t)
        {
            // When the time comes, only a GameObject is taken out of the scene. Unity would also
            // remove a destroyed component from its object.
            Engine.destroys.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        public string tag = "Untagged";
        public Transform transform { get; private set; }

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.Scene.Add(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            // As Unity's serializer fills a scene component: no null GUIStyle or array field.
            foreach (FieldInfo field in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Instance))
            {
                if (field.GetValue(component) != null) continue;
                if (field.FieldType == typeof(GUIStyle)) field.SetValue(component, new GUIStyle());
                else if (field.FieldType.IsArray) field.SetValue(component, Array.CreateInstance(field.FieldType.GetElementType(), 0));
            }
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public void SendMessage(string methodName, object value)
        {
            bool received = false;
            foreach (Component component in components.ToArray())
            {
                received |= Engine.Call(component, methodName, value);
            }
            if (!received) Engine.Log.Add("SendMessage " + methodName + " has no receiver!");
        }
    }

    public class Component : Object
    {
        internal int stage; // 0 new, 1 awake, 2 started
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public Animation animation { get { return GetComponent<Animation>(); } }
        public Collider collider { get { return GetComponent<Collider>(); } }

        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class MonoBehaviour : Component
    {
        public static void print(object message)
        {
            Engine.Log.Add(message.ToString());
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation = new Quaternion { q = System.Numerics.Quaternion.Identity };
    }

    public class Collider : Component
    {
        public bool active = true;
    }

    public class GUIText : Component
    {
    }

    [Flags]
    public enum CollisionFlags
    {
        None = 0,
        CollidedBelow = 4
    }

    public class CharacterController : Component
    {
        // The ground is the plane y = 0.
        public CollisionFlags Move(Vector3 motion)
        {
            // Only the plane y = 0 stops the move, and CollidedBelow is the only flag returned.
            // Unity's controller also collides with the scene's colliders.
            Vector3 next = transform.position + motion;
            CollisionFlags flags = CollisionFlags.None;
            if (next.y < 0)
            {
                next.y = 0;
                flags = CollisionFlags.CollidedBelow;
            }
            transform.position = next;
            return flags;
        }
    }

    public enum PlayMode
    {
        StopSameLayer,
        StopAll
    }

    public class Animation : Component
    {
        public string playing;

        public void Play(string animation)
        {
            playing = animation;
        }

        public void Play(string animation, PlayMode mode)
        {
            // The mode is ignored and only the name is stored, with no clip looked up or advanced.
            // Unity's Play returns false for a clip the Animation does not hold.
            playing = animation;
        }
    }

    public class AnimationClip : Object
    {
    }

    public class Texture : Object
    {
    }

    public class Texture2D : Texture
    {
    }
}
