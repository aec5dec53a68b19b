// Stand-in for Unity's UnityEngine.Events (engine not available here): UnityAction delegates and UnityEvent with
// runtime listeners; each listener runs in turn, one that throws is reported (Host.ReportException) and the rest still run.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);
    public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);

    public abstract class UnityEventBase
    {
        readonly List<Delegate> calls = new List<Delegate>();
        // listeners set in a scene or prefab file (scenes.txt `on:`), re-pointed by Instantiate; they run first
        internal readonly List<(Object target, MethodInfo m, object arg)> persistent = new List<(Object, MethodInfo, object)>();
        private protected void Add(Delegate d) { if (d != null) calls.Add(d); }
        private protected void Fire<D>(Action<D> run, object arg = null) where D : Delegate
        {
            foreach (var (t, m, a) in persistent.ToArray())
                if (t) try { m.Invoke(t, m.GetParameters().Length == 0 ? null : new[] { a ?? arg }); }
                    catch (TargetInvocationException e) { Host.ReportException(e.InnerException); } catch (Exception e) { Host.ReportException(e); }
            foreach (var d in calls.ToArray())
                try { run((D)d); } catch (Exception e) { Host.ReportException(e); }
        }
    }

    public class UnityEvent : UnityEventBase
    {
        public void AddListener(UnityAction call) => Add(call);
        public void Invoke() => Fire<UnityAction>(d => d());
    }
    public class UnityEvent<T0> : UnityEventBase
    {
        public void AddListener(UnityAction<T0> call) => Add(call);
        public void Invoke(T0 arg0) => Fire<UnityAction<T0>>(d => d(arg0), arg0);
    }
}
