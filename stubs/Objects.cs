// Stand-in for the Unity engine's objects (UnityEngine.Object, GameObject, Component, Transform):
// only what the scripts of src/ and the start call. Not Unity's code.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; }

        // Copies the whole GameObject of original into the scene, as Unity copies a prefab.
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            GameObject source = original as GameObject ?? ((Component)original).gameObject;
            GameObject copy = (GameObject)source.MemberwiseClone();
            copy.name = source.name + "(Clone)";
            copy.components = source.components.ConvertAll(c => c.Copy(copy));
            copy.transform.position = position;
            Engine.scene.Add(copy);
            foreach (Component c in copy.components)
            {
                Engine.Send(c, "Awake", null);
            }
            return original is Component ? copy.components[source.components.IndexOf((Component)original)] : copy;
        }

        // The object leaves the scene at the end of the frame in which t seconds have passed.
        public static void Destroy(Object obj, float t)
        {
            GameObject gameObject = (GameObject)obj;
            float due = Time.timeSinceLevelLoad + t;
            float was;
            if (!Engine.destroyed.TryGetValue(gameObject, out was) || due < was)
            {
                Engine.destroyed[gameObject] = due;
            }
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        internal List<Component> components = new List<Component>();

        // Host side: a new object is in the scene, as in Unity; Engine.Prefab takes one out.
        public GameObject(string name)
        {
            this.name = name;
            AddComponent(new Transform());
            Engine.scene.Add(this);
        }

        public static GameObject Find(string name)
        {
            return Engine.scene.Find(o => o.name == name);
        }

        public GameObject gameObject { get { return this; } }
        public Transform transform { get { return (Transform)GetComponent(typeof(Transform)); } }
        public GUIText guiText { get { return (GUIText)GetComponent(typeof(GUIText)); } }

        public Component GetComponent(System.Type type)
        {
            return components.Find(type.IsInstanceOfType);
        }

        public Component[] GetComponents(System.Type type)
        {
            return components.FindAll(type.IsInstanceOfType).ToArray();
        }

        // Host side: adds a component that the start made; a script in the scene gets Awake at once.
        public T AddComponent<T>(T component) where T : Component
        {
            component.gameObject = this;
            components.Add(component);
            if (Engine.scene.Contains(this))
            {
                Engine.Send(component, "Awake", null);
            }
            return component;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public GUIText guiText { get { return (GUIText)GetComponent(typeof(GUIText)); } }
        public GUITexture guiTexture { get { return (GUITexture)GetComponent(typeof(GUITexture)); } }
        public Renderer renderer { get { return (Renderer)GetComponent(typeof(Renderer)); } }
        public Rigidbody rigidbody { get { return (Rigidbody)GetComponent(typeof(Rigidbody)); } }

        public Component GetComponent(System.Type type)
        {
            return gameObject.GetComponent(type);
        }

        internal virtual Component Copy(GameObject owner)
        {
            Component copy = (Component)MemberwiseClone();
            copy.gameObject = owner;
            return copy;
        }
    }

    public class Behaviour : Component
    {
    }

    public class MonoBehaviour : Behaviour
    {
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Vector3 eulerAngles;

        public void Rotate(Vector3 eulerAngles)
        {
            Vector3 sum = this.eulerAngles + eulerAngles;
            this.eulerAngles = new Vector3(Wrap(sum.x), Wrap(sum.y), Wrap(sum.z));
        }

        static float Wrap(float angle)
        {
            return (angle % 360 + 360) % 360;
        }
    }
}
