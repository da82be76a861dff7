// Stands in for Unity: MonoBehaviour (coroutines, Invoke by method name) and Coroutine.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Base of scripts. The frame loop (StandIn) finds Awake, OnEnable, Start, Update, LateUpdate, OnDisable
    /// and OnDestroy by name, private ones too.
    /// </summary>
    public class MonoBehaviour : Behaviour
    {
        internal bool m_Awoken;
        internal bool m_Live;
        internal bool m_Started;

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            return StandIn.StartCoroutine(this, routine);
        }

        public void StopCoroutine(Coroutine routine)
        {
            StandIn.StopCoroutine(routine);
        }

        /// <summary>As in Unity, stops only coroutines started by method name, which the scripts never do.</summary>
        public void StopCoroutine(string methodName)
        {
        }

        public void StopAllCoroutines()
        {
            foreach (Coroutine c in StandIn.s_Coroutines.ToArray())
            {
                if (c.m_Owner == this)
                {
                    StandIn.StopCoroutine(c);
                }
            }
        }

        public void Invoke(string methodName, float time)
        {
            StandIn.AddInvoke(this, methodName, time, -1f);
        }

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            StandIn.AddInvoke(this, methodName, time, repeatRate);
        }

        public void CancelInvoke()
        {
            StandIn.CancelInvoke(this, null);
        }

        public void CancelInvoke(string methodName)
        {
            StandIn.CancelInvoke(this, methodName);
        }

        public bool IsInvoking(string methodName)
        {
            return StandIn.IsInvoking(this, methodName);
        }
    }

    /// <summary>A running coroutine: a stack of enumerators (a yielded IEnumerator runs to its end before its caller resumes).</summary>
    public sealed class Coroutine
    {
        internal MonoBehaviour m_Owner;
        internal readonly Stack<IEnumerator> m_Stack = new Stack<IEnumerator>();
        internal int m_YieldFrame;
        internal bool m_Done;

        internal Coroutine()
        {
        }
    }
}
