/*
 * Gives an entity drag-and-drop behaviour. A press detaches the object and marks it pressed, and
 * the matching release returns it once. OnReleased then offers it to the overlapping entities its
 * filter allows, and the scene's ground takes it if none does. MoveTo runs one easing coroutine at
 * a time, which may end with a landing sound and a callback. Geometry comes from the main
 * Collider2D's bounds, and iSystem must be set before SetParent, OnReleased or
 * GetOverlappingEntities are used.
 */
using System.Collections;
using System.Collections.Generic;
using Core.Common;
using Library;
using Library.Extensions;
using UnityEngine;

namespace Core.Enitites
{
    /// <summary>
    /// An entity that can be pressed, dragged, let go and moved.
    /// </summary>
    public class IObject : IEntity
    {
        public bool isStatic;
        /// <summary>
        /// With no ids added, OnReleased offers the object only to the ground.
        /// </summary>
        public InteractorFilter onReleaseFilter = new InteractorFilter();
        public AudioClip groundHitClip;
        /// <summary>
        /// Set by OnPointerDown and cleared by OnPointerUp, so a release yields this object at most
        /// once per press.
        /// </summary>
        bool pressed;
        /// <summary>
        /// The running Move coroutine, kept so a new MoveTo can stop it first.
        /// </summary>
        Coroutine move;

        public Vector3 Position { get { return transform.position; } set { transform.position = value; } }
        public Vector3 LocalPosition { get { return transform.localPosition; } }
        public Transform Parent { get { return transform.parent; } }
        /// <summary>
        /// These read the Collider2D bounds, so an object without a collider cannot use them.
        /// </summary>
        public float Width { get { return MainCollider.bounds.size.x; } }
        public float Left { get { return MainCollider.bounds.min.x; } }
        public float Right { get { return MainCollider.bounds.max.x; } }
        public float Bottom { get { return MainCollider.bounds.min.y; } }

        #region Enity

        public Vector3 PositionAfterSettingBottom(float bottom)
        {
            // Shifts y by the gap between the wanted and current bottom: at y 2 with Bottom 1.5, a
            // bottom of 0 gives y 0.5.
            return Position.SetY(Position.y + bottom - Bottom);
        }

        /// <summary>
        /// Puts this object under the entity, or back under the scene for null; the entity it leaves
        /// is told.
        /// </summary>
        public void SetParent(IEntity entity)
        {
            // A null entity means the scene's own transform, taken from iSystem.
            Transform newParent = entity ? entity.transform : iSystem.transform;
            if (Parent == newParent)
            {
                return;
            }
            // The old holder is read before reparenting, because afterwards Parent already names
            // the new one.
            IEntity left = Parent ? Parent.GetComponent<IEntity>() : null;
            transform.SetParent(newParent);
            if (left)
            {
                left.OnChildRemoved(this);
            }
        }

        /// <summary>
        /// Eases to the target, replacing a move under way; null moves as a drop on the ground.
        /// </summary>
        public void MoveTo(Vector3 target, LerpFunction lerpFunction, bool local)
        {
            if (move != null)
            {
                StopCoroutine(move);
            }
            move = StartCoroutine(Move(target, lerpFunction ?? LerpFunction.GetGroundHitFunction(), local));
        }

        IEnumerator Move(Vector3 target, LerpFunction lerpFunction, bool local)
        {
            Vector3 start = local ? transform.localPosition : transform.position;
            // Alpha runs step, 2·step and so on while below 1 + step, so with step 0.25 it takes
            // 0.25, 0.5, 0.75 and 1 and then stops.
            for (float alpha = lerpFunction.step; alpha < 1 + lerpFunction.step; alpha += lerpFunction.step)
            {
                Vector3 next = Vector3Extension.Lerp(start, target, alpha, lerpFunction.function);
                if (local)
                {
                    transform.localPosition = next;
                }
                else
                {
                    transform.position = next;
                }
                yield return lerpFunction.wait;
            }
            // Cleared before OnFinish, so an OnFinish that calls MoveTo does not stop this
            // finished routine.
            move = null;
            if (lerpFunction.playGroundHitSound && groundHitClip)
            {
                PlaySound(groundHitClip, true);
            }
            if (lerpFunction.OnFinish != null)
            {
                lerpFunction.OnFinish(this);
            }
        }

        public void PlaySound(AudioClip clip, bool oneShot)
        {
            AudioSource source = GetComponent<AudioSource>();
            // An object with no AudioSource gets one added on its first sound.
            if (!source)
            {
                source = gameObject.AddComponent<AudioSource>();
            }
            if (oneShot)
            {
                // A one-shot leaves source.clip as it was.
                source.PlayOneShot(clip);
            }
            else
            {
                source.clip = clip;
                source.Play();
            }
        }

        /// <summary>
        /// A static object gives nothing to drag; any other leaves what holds it and is dragged.
        /// </summary>
        public virtual IObject OnPointerDown(Vector2 worldPoint, int pointerId)
        {
            if (isStatic)
            {
                return null;
            }
            // Leaving the holder tells it through OnChildRemoved.
            SetParent(null);
            pressed = true;
            return this;
        }

        /// <summary>
        /// This object, once, for a press that it took; else null.
        /// </summary>
        public virtual IObject OnPointerUp(Vector2 worldPoint, int pointerId)
        {
            if (!pressed)
            {
                return null;
            }
            pressed = false;
            return this;
        }

        /// <summary>
        /// Offers this object to the entities under it that its filter names, front-most first, until
        /// one takes it; else the scene's ground takes it.
        /// </summary>
        public void OnReleased()
        {
            List<IEntity> interactors = GetOverlappingEntities().FindAll(entity => onReleaseFilter.Contains(entity.id));
            // Ascending z, so the entity with the lowest z is offered the object first.
            interactors.Sort((a, b) => a.transform.position.z.CompareTo(b.transform.position.z));
            foreach (IEntity interactor in interactors)
            {
                if (interactor.OnHandleInteractee(this))
                {
                    return;
                }
            }
            // Reached only when no filtered entity returned true.
            iSystem.ground.OnHandleInteractee(this);
        }

        public List<IEntity> GetOverlappingEntities()
        {
            // Overlaps beyond 50 colliders are not seen.
            Collider2D[] colliders = new Collider2D[50];
            int count = MainCollider.OverlapCollider(new ContactFilter2D(), colliders);
            List<IEntity> entities = new List<IEntity>();
            for (int i = 0; i < count; i++)
            {
                // Colliders whose instance id maps to no entity are skipped.
                IEntity entity = iSystem.GetIEntityByInstanceId(colliders[i].GetInstanceID());
                if (entity)
                {
                    entities.Add(entity);
                }
            }
            return entities;
        }

        /// <summary>
        /// The default takes no tap, hover or trash and returns false.
        /// </summary>
        public virtual bool OnTap(Vector2 worldPos, int pointerId)
        {
            return false;
        }

        public virtual bool OnHover(IEntity interactor)
        {
            return false;
        }

        public virtual bool OnTrashed()
        {
            return false;
        }

        #endregion
    }
}
