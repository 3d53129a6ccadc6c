/*
 * ScriptableObject base for game states with empty virtual hooks. GameState returns the enum's
 * default value unless a subclass overrides it.
 */
using Sellaro.DeadliestCatch.GameData.GameState;
using UnityEngine;


namespace Sellaro.DeadliestCatch.Gameplay.GameState
{
    public class BaseGameState : ScriptableObject, IGameState
    {
        public virtual GameStates GameState { get; }
        public virtual void EnterState(bool preserveCamera = false) { }
        public virtual void ExitState(bool preserveCamera = false) { }
        public virtual void FixedUpdate() { }
        public virtual void Update() { }
    }
}
