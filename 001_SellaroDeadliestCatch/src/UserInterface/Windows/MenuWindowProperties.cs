/*
 * Serializable window properties holding a menu's button models. FormerlySerializedAs lets data
 * serialized under the name ButtonModels load into the private field, and the constructor keeps
 * the given list itself rather than a copy.
 */
using System;
using System.Collections.Generic;
using Sellaro.DeadliestCatch.UserInterface.CoreElements;
using UnityEngine;
using UnityEngine.Serialization;

namespace Sellaro.DeadliestCatch.UserInterface.Windows
{
    [Serializable]
    public sealed class MenuWindowProperties : WindowProperties
    {
        [SerializeField, FormerlySerializedAs("ButtonModels")]
        private List<ButtonModel> _ButtonModels;

        public List<ButtonModel> ButtonModels => _ButtonModels;

        public MenuWindowProperties(List<ButtonModel> buttonModels)
        {
            _ButtonModels = buttonModels;
        }
    }
}
