/*
 * Holds a value of T and passes every assignment through IsChangeValid, given the current and
 * proposed state. A rejected change keeps the old state and reports both values to
 * OnStateChangeFailed. An accepted one stores the value first, then reports it to OnStateChange.
 */
using System;

namespace Sellaro.DeadliestCatch
{
    public class StateMachine<T>
    {
        protected T _State;
        protected Action<T> _OnStateChange;
        protected Action<T, T> _OnStateChangeFailed;

        protected Func<T, T, bool> _IsChangeValid;

        public virtual T State
        {
            get => _State;
            set
            {
                // IsChangeValid is invoked without a null check, so it has to be assigned before
                // State is first set.
                if (!IsChangeValid(_State, value))
                {
                    OnStateChangeFailed?.Invoke(_State, value);
                    return;
                }

                _State = value;
                OnStateChange?.Invoke(_State);
            }
        }
        public virtual Action<T> OnStateChange
        {
            get => _OnStateChange;
            set => _OnStateChange = value;
        }

        public virtual Action<T, T> OnStateChangeFailed
        {
            get => _OnStateChangeFailed;
            set => _OnStateChangeFailed = value;
        }

        public virtual Func<T, T, bool> IsChangeValid
        {
            get => _IsChangeValid;
            set => _IsChangeValid = value;
        }
    }
}
