// Stand-in for Unity's UnityEngine.Component, Behaviour and MonoBehaviour (engine not available here):
// components forward to their GameObject; MonoBehaviour runs coroutines, Invoke and InvokeRepeating on the host's clock.
using System;
using System.Collections;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Components forward name, tag and component lookups to their GameObject. Enabling a
    /// MonoBehaviour that has not yet run Awake only sets the flag here; disabling always goes
    /// through Host.Deactivate. Invoke and InvokeRepeating add timers that Host.RunInvokes later
    /// calls by method name, timed on the host's clock.
    /// </summary>
    public class Component : Object
    {
        internal GameObject go;
        public GameObject gameObject => go;
        public Transform transform => go?.tr;
        public override string name { get => go?.name; set => go.name = value; }
        public string tag { get => go.tag; set => go.tag = value; }
        public bool CompareTag(string tag) => go.CompareTag(tag);
        public T GetComponent<T>() => go.GetComponent<T>();
        public Component GetComponent(Type type) => go.GetComponent(type);
        public Component GetComponent(string type) => go.GetComponent(type);
        public T[] GetComponents<T>() => go.GetComponents<T>();
        public T GetComponentInChildren<T>() => go.GetComponentInChildren<T>();
        public T[] GetComponentsInChildren<T>() => go.GetComponentsInChildren<T>();
        public T[] GetComponentsInChildren<T>(bool includeInactive) => go.GetComponentsInChildren<T>(includeInactive);
        public T GetComponentInParent<T>() => go.GetComponentInParent<T>();
        internal virtual string DumpContent() => null;
    }

    public class Behaviour : Component
    {
        internal bool en = true;
        public bool enabled
        {
            get => en;
            set
            {
                if (en == value) return;
                en = value;
                if (this is MonoBehaviour mb) { if (value) { if (mb.awoken) Host.Activate(mb); } else Host.Deactivate(mb); }
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, isOn, started, queued;

        public static void print(object message) => Debug.Log(message);

        public Coroutine StartCoroutine(IEnumerator routine) => Host.StartCo(this, routine, null);
        public Coroutine StartCoroutine(string methodName)
        {
            var m = Host.Method(GetType(), methodName, 0);
            if (m == null) { Debug.LogError("Coroutine '" + methodName + "' couldn't be started!"); return null; }
            IEnumerator e;
            try { e = m.Invoke(this, null) as IEnumerator; }
            catch (TargetInvocationException ex) { Host.ReportException(ex); return null; }
            return Host.StartCo(this, e, methodName);
        }
        public void StopCoroutine(Coroutine routine) { if (routine != null) routine.done = true; }
        public void StopCoroutine(IEnumerator routine) { foreach (var c in Host.cos) if (c.owner == this && c.root == routine) c.done = true; }
        public void StopCoroutine(string methodName) { foreach (var c in Host.cos) if (c.owner == this && c.method == methodName) c.done = true; }
        public void StopAllCoroutines() { foreach (var c in Host.cos) if (c.owner == this) c.done = true; }

        public void Invoke(string methodName, float time) => Host.invokes.Add(new Host.Inv { mb = this, name = methodName, due = Host.time + time, rate = -1 });
        public void InvokeRepeating(string methodName, float time, float repeatRate) => Host.invokes.Add(new Host.Inv { mb = this, name = methodName, due = Host.time + time, rate = repeatRate });
    }
}
