// Stand-in for the Unity engine: coroutines and their yield instructions (null, WaitForSeconds,
// WaitForEndOfFrame, a nested IEnumerator or Coroutine, an AsyncOperation).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Coroutine runs a stack of enumerators. A nested IEnumerator is pushed and run at once. Any
    /// other yielded value is stored and tested by Ready, which Engine checks in the Update and
    /// end-of-frame phases before Step resumes the coroutine.
    /// </summary>
    public class YieldInstruction
    {
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction
    {
    }

    public class AsyncOperation : YieldInstruction
    {
        public bool isDone;
        public float progress;
        /// <summary>
        /// Engine.Frame completes a pending load without reading this flag. Unity holds the load at
        /// progress 0.9 while the flag is false.
        /// </summary>
        public bool allowSceneActivation = true;
    }

    public sealed class Coroutine : YieldInstruction
    {
        private readonly MonoBehaviour owner;
        private readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        private object waitingOn;
        private int yieldFrame;
        private float due;
        internal bool done;
        internal string MethodName;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            this.owner = owner;
            stack.Push(routine);
            string typeName = routine.GetType().Name;
            MethodName = typeName.StartsWith("<") ? typeName.Substring(1, typeName.IndexOf('>') - 1) : typeName;
        }

        internal bool Holds(IEnumerator routine)
        {
            return stack.Contains(routine);
        }

        internal void Stop()
        {
            done = true;
            stack.Clear();
            owner.coroutines.Remove(this);
        }

        internal bool Ready()
        {
            if (done)
            {
                return false;
            }
            object w = waitingOn;
            if (w is WaitForEndOfFrame)
            {
                return Engine.phase == Engine.EndOfFrame;
            }
            if (Engine.phase != Engine.InUpdate || Engine.frameCount <= yieldFrame)
            {
                return false;
            }
            if (w is WaitForSeconds)
            {
                return Time.time >= due - 1e-5f;
            }
            if (w is Coroutine other)
            {
                return other.done;
            }
            if (w is AsyncOperation operation)
            {
                return operation.isDone;
            }
            return true;
        }

        internal void Step()
        {
            while (stack.Count > 0)
            {
                IEnumerator top = stack.Peek();
                bool more;
                try
                {
                    more = top.MoveNext();
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                    Stop();
                    return;
                }
                if (done)
                {
                    return;
                }
                if (!more)
                {
                    stack.Pop();
                    continue;
                }
                object current = top.Current;
                if (current is IEnumerator nested)
                {
                    stack.Push(nested);
                    continue;
                }
                waitingOn = current;
                yieldFrame = Engine.phase == Engine.BetweenFrames ? Engine.frameCount : Engine.frameCount;
                if (current is WaitForSeconds wait)
                {
                    due = Time.time + wait.seconds;
                }
                return;
            }
            done = true;
            owner.coroutines.Remove(this);
        }
    }
}
