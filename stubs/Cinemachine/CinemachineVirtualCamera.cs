// Stand-in for Cinemachine's virtual cameras (ICinemachineCamera, CinemachineVirtualCamera); they store their settings, nothing renders.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Cinemachine
{
    public interface ICinemachineCamera
    {
        int Priority { get; set; }
    }

    [Serializable]
    public struct LensSettings
    {
        public float FieldOfView;
    }

    public abstract class CinemachineVirtualCameraBase : MonoBehaviour, ICinemachineCamera
    {
        public int m_Priority = 10;

        public int Priority
        {
            get => m_Priority;
            set => m_Priority = value;
        }
    }

    public class CinemachineVirtualCamera : CinemachineVirtualCameraBase
    {
        public LensSettings m_Lens;

        private readonly List<CinemachineComponentBase> _Pipeline = new List<CinemachineComponentBase>();

        /// <summary>The pipeline stage of this type, or null when the camera has none (as a camera set up without it).</summary>
        public T GetCinemachineComponent<T>() where T : CinemachineComponentBase => (T)_Pipeline.Find(c => c is T);

        /// <summary>Adds a pipeline stage (what the camera's setup in the editor does); returns the existing one if present.</summary>
        public T AddCinemachineComponent<T>() where T : CinemachineComponentBase, new()
        {
            T component = GetCinemachineComponent<T>();
            if (component == null) _Pipeline.Add(component = new T());
            return component;
        }
    }
}
