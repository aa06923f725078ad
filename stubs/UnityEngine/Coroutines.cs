// Stand-in for the Unity engine's coroutines (yield instructions, Coroutine), Invoke by name, and WWW (a real HTTP GET).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Net.Http;
using System.Reflection;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class YieldInstruction
    {
    }

    // Waits on scaled game time; at least one frame, even for 0.
    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float m_Seconds;

        public WaitForSeconds(float seconds) { m_Seconds = seconds; }
    }

    public sealed class WaitForFixedUpdate : YieldInstruction
    {
    }

    // Yielded: waits, checked once a frame, until keepWaiting is false.
    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }

        public object Current { get { return null; } }

        public bool MoveNext() { return keepWaiting; }

        public virtual void Reset()
        {
        }
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour m_Owner;
        internal IEnumerator m_Routine;
        internal bool m_Done;
        internal Engine.Wait m_Wait;
        // The frame (or fixed step, for WaitForFixedUpdate) in which it yielded.
        internal int m_Stamp;
        internal double m_ResumeAt;
        internal Coroutine m_Inner;
        internal CustomYieldInstruction m_Custom;

        internal Coroutine()
        {
        }
    }

    public class WWW : CustomYieldInstruction, IDisposable
    {
        static readonly HttpClient s_Client = new HttpClient { Timeout = TimeSpan.FromSeconds(15) };

        volatile bool m_Done;
        string m_Text = "";
        string m_Error;

        public WWW(string url)
        {
            this.url = url;
            Task.Run(Fetch);
        }

        void Fetch()
        {
            try
            {
                using (HttpResponseMessage response = s_Client.GetAsync(url).GetAwaiter().GetResult())
                {
                    m_Text = response.Content.ReadAsStringAsync().GetAwaiter().GetResult();
                    if (!response.IsSuccessStatusCode)
                    {
                        m_Error = (int)response.StatusCode + " " + response.ReasonPhrase;
                    }
                }
            }
            catch (Exception e)
            {
                m_Error = e.GetBaseException().Message;
            }
            m_Done = true;
        }

        public string url { get; }

        public bool isDone { get { return m_Done; } }

        /// <summary>
        /// Before the fetch ends, this returns an empty string and logs nothing. Unity's WWW also
        /// returns an empty string there, but it logs an error about reading a download that has
        /// not finished.
        /// </summary>
        public string text { get { return m_Done ? m_Text : ""; } }

        public string error { get { return m_Done ? m_Error : null; } }

        public override bool keepWaiting { get { return !m_Done; } }

        public void Dispose()
        {
        }
    }

    public static partial class Engine
    {
        internal enum Wait { Frame, Seconds, Fixed, Nested, Custom }

        sealed class Invocation
        {
            public MonoBehaviour Owner;
            public string Method;
            public double Due;
            public float Rate;
        }

        static readonly List<Coroutine> s_Coroutines = new List<Coroutine>();
        static readonly List<Invocation> s_Invokes = new List<Invocation>();
        static int s_FixedSteps;

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            if (!owner.m_GameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
                return null;
            }
            Coroutine c = new Coroutine();
            c.m_Owner = owner;
            c.m_Routine = routine;
            s_Coroutines.Add(c);
            Advance(c);
            return c;
        }

        // Runs the routine to its next yield and records what it waits for.
        static void Advance(Coroutine c)
        {
            bool more;
            try
            {
                more = c.m_Routine.MoveNext();
            }
            catch (Exception e)
            {
                Report(e);
                more = false;
            }
            if (c.m_Done)
            {
                return;
            }
            if (!more)
            {
                Finish(c);
                return;
            }
            object yielded = c.m_Routine.Current;
            c.m_Stamp = Time.s_FrameCount;
            c.m_Wait = Wait.Frame;
            c.m_Inner = null;
            c.m_Custom = null;
            if (yielded is WaitForSeconds seconds)
            {
                c.m_Wait = Wait.Seconds;
                c.m_ResumeAt = Time.s_Time + seconds.m_Seconds;
            }
            else if (yielded is WaitForFixedUpdate)
            {
                c.m_Wait = Wait.Fixed;
                c.m_Stamp = s_FixedSteps;
            }
            else if (yielded is CustomYieldInstruction custom)
            {
                c.m_Wait = Wait.Custom;
                c.m_Custom = custom;
            }
            else if (yielded is Coroutine || yielded is IEnumerator)
            {
                // A yielded enumerator runs as a nested coroutine of the same behaviour.
                Coroutine inner = yielded as Coroutine ?? StartCoroutine(c.m_Owner, (IEnumerator)yielded);
                if (inner != null && !inner.m_Done && !c.m_Done)
                {
                    c.m_Wait = Wait.Nested;
                    c.m_Inner = inner;
                }
            }
        }

        // A finished coroutine resumes at once whoever waits on it.
        static void Finish(Coroutine c)
        {
            c.m_Done = true;
            s_Coroutines.Remove(c);
            foreach (Coroutine waiter in s_Coroutines.ToArray())
            {
                if (!waiter.m_Done && waiter.m_Wait == Wait.Nested && ReferenceEquals(waiter.m_Inner, c))
                {
                    Advance(waiter);
                }
            }
        }

        internal static void Stop(Coroutine c)
        {
            if (c != null && !c.m_Done)
            {
                c.m_Done = true;
                s_Coroutines.Remove(c);
            }
        }

        // routine null: all of the owner's coroutines.
        internal static void StopCoroutines(MonoBehaviour owner, IEnumerator routine)
        {
            if (s_Coroutines.Count == 0)
            {
                return;
            }
            foreach (Coroutine c in s_Coroutines.ToArray())
            {
                if (ReferenceEquals(c.m_Owner, owner) && (routine == null || ReferenceEquals(c.m_Routine, routine)))
                {
                    Stop(c);
                }
            }
        }

        static void ResumeCoroutines()
        {
            foreach (Coroutine c in s_Coroutines.ToArray())
            {
                if (c.m_Done || Time.s_FrameCount <= c.m_Stamp)
                {
                    continue;
                }
                bool ready = c.m_Wait == Wait.Frame
                    || (c.m_Wait == Wait.Seconds && Time.s_Time + 1e-6 >= c.m_ResumeAt)
                    || (c.m_Wait == Wait.Custom && !c.m_Custom.keepWaiting);
                if (ready)
                {
                    Advance(c);
                }
            }
        }

        static void ResumeFixed()
        {
            foreach (Coroutine c in s_Coroutines.ToArray())
            {
                if (!c.m_Done && c.m_Wait == Wait.Fixed && s_FixedSteps > c.m_Stamp)
                {
                    Advance(c);
                }
            }
        }

        internal static void AddInvoke(MonoBehaviour owner, string method, float time, float rate)
        {
            Invocation invocation = new Invocation();
            invocation.Owner = owner;
            invocation.Method = method;
            invocation.Due = Time.s_Time + time;
            invocation.Rate = rate;
            s_Invokes.Add(invocation);
        }

        // Due invokes run on active objects (a repeating one catches up on missed calls).
        static void RunInvokes()
        {
            foreach (Invocation invocation in s_Invokes.ToArray())
            {
                while (s_Invokes.Contains(invocation) && invocation.Due <= Time.s_Time + 1e-6)
                {
                    if (invocation.Rate > 0f)
                    {
                        invocation.Due += invocation.Rate;
                    }
                    else
                    {
                        s_Invokes.Remove(invocation);
                    }
                    MonoBehaviour owner = invocation.Owner;
                    if (!owner.m_Destroyed && owner.m_GameObject.activeInHierarchy)
                    {
                        MethodInfo method = FindMethod(owner.GetType(), invocation.Method, false);
                        if (method == null)
                        {
                            Debug.LogError("Trying to Invoke method: " + owner.GetType().Name + "." + invocation.Method + " couldn't be called.");
                        }
                        else
                        {
                            Invoke(owner, method, null);
                        }
                    }
                }
            }
        }

        internal static void CancelInvoke(MonoBehaviour owner, string method)
        {
            s_Invokes.RemoveAll(i => ReferenceEquals(i.Owner, owner) && (method == null || i.Method == method));
        }

        internal static bool IsInvoking(MonoBehaviour owner, string method)
        {
            return s_Invokes.Exists(i => ReferenceEquals(i.Owner, owner) && i.Method == method);
        }
    }
}
