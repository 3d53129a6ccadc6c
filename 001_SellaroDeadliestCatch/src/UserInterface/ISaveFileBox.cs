/*
 * One save-file entry in the UI. Initialize binds it to a header and a toggle group. Inspector
 * click entry points sit beside assignable load, save and delete callbacks, each taking the
 * header, with delete also taking a GameObject.
 */
using System;
using Sellaro.DeadliestCatch.Systems.SaveSystem;
using UnityEngine;
using UnityEngine.UI;

namespace Sellaro.DeadliestCatch.UserInterface
{
    public interface ISaveFileBox
    {
        public Action<SaveSystem.Header> OnLoadButtonDown { get; set; }
        public Action<SaveSystem.Header> OnSaveButtonDown { get; set; }
        public Action<SaveSystem.Header, GameObject> OnDeleteButtonDown { get; set; }
        
        public void Initialize(SaveSystem.Header header, ToggleGroup toggleGroup);
        
        public void OnToggleValueChanged(bool isOn);
        
        public void Inspector_OnLoadClicked();
        public void Inspector_OnSaveClicked();
        public void Inspector_OnDeleteClicked();
    }
}
