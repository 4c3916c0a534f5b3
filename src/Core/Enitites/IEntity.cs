/*
 * Base behaviour for every interactive entity. The int id is what release filters match. iSystem
 * is the InteractiveSystem found among its ancestors by SetISystem. Each virtual method is a hook
 * that does nothing, or refuses, until a subclass overrides it.
 */
using Core.Systems;
using UnityEngine;

namespace Core.Enitites
{
    public class IEntity : MonoBehaviour
    {
        public int id;
        [HideInInspector]
        public InteractiveSystem iSystem;

        public Collider2D MainCollider { get { return GetComponent<Collider2D>(); } }

        #region Enity

        public virtual void Init()
        {
        }

        public virtual void IUpdate()
        {
        }

        public void SetISystem()
        {
            iSystem = GetComponentInParent<InteractiveSystem>();
        }

        /// <summary>
        /// Offered an object let go over this entity; true when this entity takes it.
        /// </summary>
        public virtual bool OnHandleInteractee(IObject interactee)
        {
            return false;
        }

        public virtual void OnChildRemoved(IEntity child)
        {
        }

        #endregion
    }
}
