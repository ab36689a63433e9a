// Stand-ins for Unity's UI, navigation, scene management and event modules: the members the scripts
// in src/ call, holding plain state. No drawing, path finding or input handling.
using System.Collections.Generic;
using Stubs;

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
        public override string ToString() { return base.ToString() + " \"" + text + "\""; }
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
        public Color color = new Color(1, 1, 1, 1);
        public override string ToString() { return base.ToString() + " sprite " + (sprite == null ? "none" : sprite.name) + " " + color; }
    }

    public class Slider : Behaviour
    {
        float current;
        public float value
        {
            get { return current; }
            set { current = value < 0 ? 0 : value > 1 ? 1 : value; }
        }
        public override string ToString() { return base.ToString() + " value " + current.ToString("0.###", System.Globalization.CultureInfo.InvariantCulture); }
    }

    public class Button : Behaviour
    {
        public bool interactable = true;
        public Events.UnityEvent onClick = new Events.UnityEvent();
        public override string ToString() { return base.ToString() + (interactable ? " interactable" : " locked"); }
    }
}

namespace UnityEngine.AI
{
    // Keeps the destination it is given; no path finding or movement.
    public class NavMeshAgent : Behaviour
    {
        public Vector3 destination;
        /// <summary>
        /// Always returns true; Unity's SetDestination returns false when the destination cannot be
        /// requested, a case callers here never see.
        /// </summary>
        public bool SetDestination(Vector3 target) { destination = target; return true; }
        public override string ToString() { return base.ToString() + " destination " + destination; }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
        public int buildIndex;
    }

    public static class SceneManager
    {
        public static Scene GetActiveScene() { return new Scene { name = Engine.SceneName, buildIndex = Engine.sceneIndex }; }
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        readonly List<UnityAction> listeners = new List<UnityAction>();
        public void AddListener(UnityAction call) { listeners.Add(call); }
        public void Invoke() { foreach (UnityAction call in listeners.ToArray()) call(); }
    }
}
