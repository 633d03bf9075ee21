// Stand-in for Unity's UI, event, scene and navigation modules (UnityEngine.UI, .EventSystems,
// .SceneManagement, .AI): only the members that the project's scripts and the host call.
using System;
using System.Collections.Generic;

namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color = Color.white;
        public RectTransform rectTransform => transform as RectTransform;
    }

    public class Text : Graphic
    {
        public string text = "";
        public int fontSize = 14;
    }

    public class Image : Graphic
    {
        public Sprite sprite;
    }

    public class Button : Behaviour
    {
        public bool interactable = true;
    }
}

namespace UnityEngine.EventSystems
{
    public class BaseEventData { }

    public class PointerEventData : BaseEventData
    {
        public Vector2 position;
        public Camera pressEventCamera;
    }

    public interface IDragHandler { void OnDrag(PointerEventData eventData); }
    public interface IPointerDownHandler { void OnPointerDown(PointerEventData eventData); }
    public interface IPointerUpHandler { void OnPointerUp(PointerEventData eventData); }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        internal static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();

        /// <summary>What the built scene file would be: the code that creates the scene's objects.</summary>
        public static void Register(string name, Action build) => scenes[name] = build;

        // The load happens at the end of the frame.
        public static void LoadScene(string name) => Runtime.pendingScene = name;
        public static void LoadSceneAsync(string name) => LoadScene(name);
    }
}

namespace UnityEngine.AI
{
    public class NavMeshAgent : Behaviour
    {
        public float speed, acceleration, angularSpeed;
        Vector3? destination;

        public bool SetDestination(Vector3 target)
        {
            destination = target;
            return true;
        }

        // Straight toward the destination on the x-z plane at speed per second, stopping there.
        internal void Move()
        {
            if (!enabled || destination is null) return;
            Vector3 from = transform.position;
            Vector3 to = new Vector3(destination.Value.x, from.y, destination.Value.z);
            Vector3 way = to - from;
            float step = speed * Time.deltaTime;
            transform.position = way.magnitude <= step ? to : from + way.normalized * step;
        }
    }
}
