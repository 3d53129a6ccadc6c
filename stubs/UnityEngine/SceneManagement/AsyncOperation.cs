// Stand-in for UnityEngine's AsyncOperation (engine not available here).
using System;

namespace UnityEngine
{
    public class AsyncOperation : YieldInstruction
    {
        Action<AsyncOperation> m_Completed;

        public bool isDone { get; private set; }
        public float progress { get; internal set; }
        /// <summary>
        /// Only stored here; the queue in SceneData ignores it, whereas Unity uses priority to
        /// order queued operations.
        /// </summary>
        public int priority { get; set; }
        public bool allowSceneActivation { get; set; } = true;

        public event Action<AsyncOperation> completed
        {
            add
            {
                if (isDone) value?.Invoke(this);
                else m_Completed += value;
            }
            remove => m_Completed -= value;
        }

        internal void Complete()
        {
            progress = 1f;
            isDone = true;
            Action<AsyncOperation> callbacks = m_Completed;
            m_Completed = null;
            callbacks?.Invoke(this);
        }
    }

    public enum ThreadPriority
    {
        Low = 0,
        BelowNormal = 1,
        Normal = 2,
        High = 4
    }
}
