/*
 * A floating popup that shows one resource change. ShowUpInformer sets the text and the colour for
 * the change type, places the popup at a fixed local offset, and starts two coroutines. One moves
 * it upward. The other fades it in, holds it, fades it out, and then kills the floating coroutine
 * through its handle and destroys the object. Neither coroutine is tagged with the object, so
 * their own null checks end them if it is destroyed first.
 */
using System.Collections.Generic;
using Sellaro.DeadliestCatch.UserInterface;
using MEC;
using Sirenix.OdinInspector;
using TMPro;
using UnityEngine;
using Zenject;

namespace Sellaro.DeadliestCatch
{
    public sealed class ResourceInformer : MonoBehaviour
    {
        public enum ChangeType
        {
            PlayerMoneyGain,
            PlayerMoneyLoss,
            FinesGain,
            FinesLoss,
            PotsBuy,
            PotsLaunch,
            PotsLoss,
            PotsBack,
            ShipFuelGain,
            ShipFuelLoss,
            ShipMassGain,
            ShipMassLoss,
            CrabsMassGain,
            CrabsMassLoss
        }

        [SerializeField] private ResourceInformerSettings _Settings;

        [SerializeField] private TextMeshProUGUI _Text;

        [SerializeField] private CanvasGroup _CanvasGroup;
        
        public void ShowUpInformer(string data, ChangeType type)
        {
            _Text.text = data;
            _Text.color = _Settings.GetColor(type);
            
            // A fixed local offset from the parent widget, set after parenting so that every popup
            // starts at the same spot.
            transform.localPosition = new Vector3(20, -17, 0);
            Timing.RunCoroutine(AnimateFade(Timing.RunCoroutine(AnimateFloating())));
        }

        private void Awake()
        {
            // Starts invisible so that nothing flashes before the fade-in raises the alpha.
            _CanvasGroup.alpha = 0;
        }

        /// <summary>
        /// FadeTime.x and FadeTime.z are rates per second and FadeTime.y is a hold in seconds. With
        /// x = 2, alpha rises from 0 to 1 in about half a second.
        /// </summary>
        private IEnumerator<float> AnimateFade(CoroutineHandle floatingHandle)
        {
            var go = gameObject;
            
            var lerp = 0f;
            
            while (lerp < 1)
            {
                lerp += _Settings.FadeTime.x * Time.deltaTime;

                // A destroyed component compares equal to null in Unity, so this ends the fade
                // quietly if the popup was removed elsewhere.
                if (_CanvasGroup == null)
                    yield break;
                
                _CanvasGroup.alpha = lerp;
                yield return Timing.WaitForOneFrame;
            }

            yield return Timing.WaitForSeconds(_Settings.FadeTime.y);
            
            lerp = 0;
            
            while (lerp < 1)
            {
                lerp += _Settings.FadeTime.z * Time.deltaTime;
                
                if (_CanvasGroup == null)
                    yield break;
                
                _CanvasGroup.alpha = 1 - lerp;
                yield return Timing.WaitForOneFrame;
            }

            // The object is captured up front and checked here so that the floating coroutine is
            // killed and Destroy is called only while the object still exists.
            if (go == null)
                yield break;
            
            Timing.KillCoroutines(floatingHandle);
            
            Destroy(go);
        }

        private IEnumerator<float> AnimateFloating()
        {
            // This local transform hides the inherited property, and its null check stops the
            // endless loop once the object is destroyed.
            var transform = GetComponent<Transform>();
            while (true)
            {
                if (transform == null)
                    yield break;

                transform.Translate(Time.deltaTime * _Settings.FloatSpeed * Vector3.up);
                
                yield return Timing.WaitForOneFrame;
            }
        }
    }
}
