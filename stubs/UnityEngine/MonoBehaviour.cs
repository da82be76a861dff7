// Stands in for Unity: MonoBehaviour (coroutines, Invoke by method name) and the yield instructions.
using System;
using System.Collections;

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
            return StandIn.StartCoroutine(this, routine, null);
        }

        public Coroutine StartCoroutine(string methodName)
        {
            return StartCoroutine(methodName, null);
        }

        public Coroutine StartCoroutine(string methodName, object value)
        {
            System.Reflection.MethodInfo m = StandIn.FindMethod(GetType(), methodName, value != null);
            if (m == null)
            {
                Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
                return null;
            }
            IEnumerator routine = (IEnumerator)m.Invoke(this, value != null ? new object[] { value } : null);
            return StandIn.StartCoroutine(this, routine, methodName);
        }

        public void StopCoroutine(Coroutine routine)
        {
            if (routine != null && routine.m_Owner == this)
            {
                StandIn.StopCoroutine(routine);
            }
        }

        public void StopCoroutine(IEnumerator routine)
        {
            foreach (Coroutine c in StandIn.s_Coroutines.ToArray())
            {
                if (c.m_Owner == this && ReferenceEquals(c.m_Routine, routine))
                {
                    StandIn.StopCoroutine(c);
                }
            }
        }

        /// <summary>As in Unity: stops only the coroutines started by StartCoroutine(methodName) on this behaviour.</summary>
        public void StopCoroutine(string methodName)
        {
            foreach (Coroutine c in StandIn.s_Coroutines.ToArray())
            {
                if (c.m_Owner == this && c.m_MethodName == methodName)
                {
                    StandIn.StopCoroutine(c);
                }
            }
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

        public bool IsInvoking()
        {
            return StandIn.IsInvoking(this, null);
        }

        public bool IsInvoking(string methodName)
        {
            return StandIn.IsInvoking(this, methodName);
        }

        public static void print(object message)
        {
            Debug.Log(message);
        }
    }

    public class YieldInstruction
    {
    }

    /// <summary>A running coroutine: a stack of enumerators (a yielded IEnumerator runs to its end before its caller resumes).</summary>
    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour m_Owner;
        internal string m_MethodName;
        internal IEnumerator m_Routine;
        internal readonly System.Collections.Generic.Stack<IEnumerator> m_Stack = new System.Collections.Generic.Stack<IEnumerator>();
        internal object m_Wait;
        internal double m_WaitUntil;
        internal int m_YieldFrame;
        internal bool m_Done;

        internal Coroutine()
        {
        }
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal float m_Seconds;

        public WaitForSeconds(float seconds)
        {
            m_Seconds = seconds;
        }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction
    {
    }
}
