/*
 * Polls the screen size on each Zenject tick and raises OnChanged with the new width and height
 * only when either differs from the last seen size. Initialize records the starting size, so no
 * event fires for the initial resolution; both methods are explicit interface implementations, so
 * the class must be bound to those interfaces for Zenject to call them.
 */
using System;
using UnityEngine;
using Zenject;

namespace Sellaro.DeadliestCatch.UserInterface
{
    public sealed class ScreenResolutionCallbackHandler : IInitializable, ITickable
    {
        public class SizeArgs : EventArgs 
        {
            public int Width { get; }
            public int Height { get; }


            public SizeArgs(int width, int height)
            {
                Width = width;
                Height = height;
            }
        }


        public event EventHandler<SizeArgs> OnChanged;


        private int _Width;
        private int _Height;

        void IInitializable.Initialize()
        {
            _Width = Screen.width;
            _Height = Screen.height;
        }

        void ITickable.Tick()
        {
            var width = Screen.width;
            var height = Screen.height;
            if (_Width != width || _Height != height)
            {
                _Width = width;
                _Height = height;
                OnChanged?.Invoke(this, new SizeArgs(width, height));
            }
        }
    }
}
