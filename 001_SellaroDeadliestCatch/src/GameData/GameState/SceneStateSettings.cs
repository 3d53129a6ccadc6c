/*
 * Scene component holding the list of game states. An inspector button rebuilds the list from the
 * GameStateComponent on each direct child.
 */
using System.Collections.Generic;
using Sellaro.DeadliestCatch.Gameplay.GameState;
using Sirenix.OdinInspector;
using UnityEngine;
using UnityEngine.Serialization;

namespace Sellaro.DeadliestCatch.GameData.GameState
{
    public sealed class SceneStateSettings : SerializedMonoBehaviour
    {
        /// <summary>
        /// Unity also loads values serialized under the name GameStates into this field.
        /// </summary>
        [FormerlySerializedAs("GameStates")]
        [SerializeField]
        internal List<IGameState> _GameStates = new List<IGameState>();

        [Button]
        private void Editor_Refresh()
        {
            // The list is cleared first, so a refresh drops any entry that no child still
            // provides.
            _GameStates.Clear();

            foreach (Transform child in transform)
            {
                GameStateComponent gameStateComponent = child.GetComponent<GameStateComponent>();

                if (gameStateComponent == null)
                {
                    continue;
                }

                // Children without the component or without an assigned state are skipped. The
                // rest are added in child order, duplicates included.
                if (gameStateComponent.GameState == null)
                {
                    continue;
                }

                _GameStates.Add(gameStateComponent.GameState);
            }
        }
    }
}
