/*
 * Sets a category header's localized label from the category's descriptive name, throwing
 * InvalidOperationException when no localization key is found for that name.
 */
using I2.Loc;
using Rewired;
using Sirenix.OdinInspector;
using UnityEngine;

namespace Sellaro.DeadliestCatch.Systems.Input
{
    public sealed class InputCategoryView : MonoBehaviour
    {
        public void Initialize(InputCategory category)
        {
            var key = KeyActionBinding.GetI2Key(category.descriptiveName);

            if (key == null)
            {
                throw new System.InvalidOperationException();
            }

            _Description.SetTerm(key);
        }

        [SerializeField, BoxGroup("References")] private Localize _Description = default;
    }
}
