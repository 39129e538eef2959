// Stand-in for the Unity engine.
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public interface ISerializationCallbackReceiver {
    void OnBeforeSerialize ();
    void OnAfterDeserialize ();
}

public class Object {
    internal static System.Collections.Generic.List<Component> all = new ();
    /// <summary>
    /// Unity also treats destroyed objects as false; this only checks for null.
    /// </summary>
    public static implicit operator bool (Object o) => o != null;
    public static T[] FindObjectsOfType<T> () => all.Where (c => c.gameObject.activeSelf).OfType<T> ().ToArray ();
}

public class GameObject : Object {
    internal bool activeSelf = true;
    public void SetActive (bool value) => activeSelf = value;
    public T AddComponent<T> () where T : Component, new() {
        var component = new T { gameObject = this };
        all.Add (component);
        component.Call ("Awake");
        component.Call ("OnEnable");
        return component;
    }
}

public class Component : Object {
    public GameObject gameObject;
    public T GetComponent<T> () => all.Where (c => c.gameObject == gameObject).OfType<T> ().FirstOrDefault ();
    internal void Call (string method) => GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.NonPublic)?.Invoke (this, null);
}

public class MonoBehaviour : Component {
    bool on = true;
    /// <summary>
    /// Disabling calls no OnDisable here, unlike Unity.
    /// </summary>
    public bool enabled { get => on; set { if (value && !on) { on = true; Call ("OnEnable"); } on = value; } }
    public static void print (object message) => System.Console.WriteLine (message);
}
