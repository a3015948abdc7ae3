// A stand-in for the Unity engine, which cannot run here: only the members that the scripts in
// src/ and the start (example/) call, written from those callers. No rendering, no transform
// hierarchy, no physics: the scene is a list of named objects that the start builds in code.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Component
    {
        public GameObject gameObject;

        /// <summary>
        /// The component of type T on the same object, or null.
        /// </summary>
        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class MonoBehaviour : Component
    {
    }

    public class GameObject
    {
        public string name;
        public bool activeSelf = true;
        public List<Component> components = new List<Component>();

        /// <summary>
        /// Makes an active object with that name in the current scene.
        /// </summary>
        public GameObject(string name)
        {
            this.name = name;
            SceneManagement.SceneManager.objects.Add(this);
        }

        public GameObject gameObject
        {
            get { return this; }
        }

        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>()
        {
            foreach (Component component in components)
            {
                if (component is T found) return found;
            }
            return default(T);
        }

        /// <summary>
        /// An active object of the current scene with that name, else null.
        /// </summary>
        public static GameObject Find(string name)
        {
            return SceneManagement.SceneManager.objects.Find(o => o.activeSelf && o.name == name);
        }
    }

    /// <summary>
    /// A blank placeholder: no art, only the name it was given.
    /// </summary>
    public class Sprite
    {
        public string name;

        public Sprite(string name)
        {
            this.name = name;
        }
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
    }

    public class Canvas : Component
    {
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public static class Time
    {
        /// <summary>
        /// Seconds of the current frame, set by the start for each frame.
        /// </summary>
        public static float deltaTime;
    }

    public static class Mathf
    {
        public static float Round(float f)
        {
            return (float)Math.Round(f);
        }
    }

    public static class Application
    {
        /// <summary>
        /// The start listens here, and stops when the player quits.
        /// </summary>
        public static event Action quitting;

        public static void Quit()
        {
            if (quitting != null) quitting();
        }
    }
}

namespace UnityEngine.UI
{
    public class Button : Component
    {
        public bool interactable = true;
    }

    public class Text : Component
    {
        public string text = "";

        /// <summary>
        /// True while its object is active.
        /// </summary>
        public bool IsActive()
        {
            return gameObject.activeSelf;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>
        /// The objects of the current scene.
        /// </summary>
        public static List<GameObject> objects = new List<GameObject>();

        /// <summary>
        /// Builds the scene of a build index; the start sets it, since the stand-in knows no scene.
        /// </summary>
        public static Action<int> sceneBuilder;

        /// <summary>
        /// Replaces the current scene: its objects are gone, and the scene of that build index is
        /// built.
        /// </summary>
        public static void LoadScene(int sceneBuildIndex)
        {
            objects.Clear();
            sceneBuilder(sceneBuildIndex);
        }
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData
    {
    }

    public class EventTrigger : MonoBehaviour
    {
        /// <summary>
        /// The triggers that the scene gave: run when the pointer enters or leaves the object.
        /// </summary>
        public Action pointerEnter;
        public Action pointerExit;

        public virtual void OnPointerEnter(PointerEventData eventData)
        {
            if (pointerEnter != null) pointerEnter();
        }

        public virtual void OnPointerExit(PointerEventData eventData)
        {
            if (pointerExit != null) pointerExit();
        }
    }
}
