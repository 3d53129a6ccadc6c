/*
 * Binds a Crab entity to its Unity GameObject. Initialize links the two both ways and subscribes
 * to the crab's collision toggle. OnDestroy undoes the link and the subscription, so the entity
 * does not keep a destroyed component. Dispose only destroys the GameObject and leaves the
 * unlinking to OnDestroy.
 */
using Sellaro.DeadliestCatch.Systems.Entities;
using Sellaro.DeadliestCatch.Systems.Transpose;
using UnityEngine;
using Zenject;

namespace Sellaro.DeadliestCatch.Gameplay.Crab
{
    public sealed class CrabComponent : MonoBehaviour, IEntityComponent<Crab>, IEntityComponent
    {
        private Rigidbody _Rigidbody;
        public Crab Crab { get; private set; }
        public Rigidbody Rigidbody
        {
            get
            {
                // Unity's overloaded bool check also treats a destroyed Rigidbody as missing, so
                // it is fetched again; it stays null if the object has none.
                if (!_Rigidbody)
                {
                    _Rigidbody = GetComponent<Rigidbody>();
                }

                return _Rigidbody;
            }
        }
        public IEntity Entity => Crab;

        [Inject]
        private TransposeSystem _TransposeSystem;

        void IEntityComponent.Initialize(IEntity entity)
        {
            Crab = (Crab) entity;
            Crab.Component = this;
            Crab.OnDetectCollisionValueChanged += OnDetectCollisionValueChanged;
        }

        void IEntityComponent.Dispose()
        {
            Destroy(gameObject);
        }

        private void OnDestroy()
        {
            // The object can be destroyed before Initialize linked a crab, and then there is
            // nothing to undo.
            if (Crab == null)
            {
                return;
            }

            Crab.Component = null;
            Crab.OnDetectCollisionValueChanged -= OnDetectCollisionValueChanged;
        }

        internal void SetCrabScale(float scale)
        {
            transform.localScale = Vector3.one * scale;
        }

        internal void SetCrabBody(GameObject crabBody)
        {
            var bodyTransform = crabBody.transform;
            bodyTransform.SetParent(transform);
            bodyTransform.localPosition = Vector3.zero;
            bodyTransform.localRotation = Quaternion.identity;
            
            // Runs after the body is reparented and its local pose reset, so the body is already
            // inside this crab's hierarchy when it is added recursively.
            _TransposeSystem.Add(crabBody, TransposeSystem.HierarchyMode.Recursive, TransposeSystem.AddMode.Matching);
        }
        
        private void OnDetectCollisionValueChanged(object sender, Crab.DetectCollisionValueChanged args)
        {
            Rigidbody.detectCollisions = args.Active;
        }
    }
}
