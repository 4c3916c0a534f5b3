/*
 * Runs one room. On Awake it finds the ground and sets the system on every entity under it before
 * any Init runs. Each Update turns mouse button 0 into a press on the front-most object and moves
 * whatever that press returned for dragging on each held frame. On release it adds a tap when the
 * pointer ended near the press point, then the drop. It then calls IUpdate on every entity. The
 * pressed and dragged objects carry state between frames until the button goes up.
 */
using Core.Enitites;
using UnityEngine;

namespace Core.Systems
{
    /// <summary>
    /// One room of the game; its BoxCollider2D is the play area. It starts the entities under it and
    /// turns the mouse into presses, drags, taps and releases.
    /// </summary>
    public class InteractiveSystem : MonoBehaviour
    {
        public Camera Camera;
        [HideInInspector]
        public IEGround ground;
        IObject pressed;
        IObject dragged;
        Vector2 pressPoint;
        Vector3 dragOffset;

        void Awake()
        {
            ground = GetComponentInChildren<IEGround>();
            IEntity[] entities = GetComponentsInChildren<IEntity>();
            foreach (IEntity entity in entities)
            {
                entity.SetISystem();
            }
            foreach (IEntity entity in entities)
            {
                entity.Init();
            }
        }

        void Update()
        {
            Vector2 point = Camera.ScreenToWorldPoint(Input.mousePosition);

            if (Input.GetMouseButtonDown(0))
            {
                pressPoint = point;
                pressed = GetIObjectAt(point);
                // OnPointerDown decides what is dragged: it may return the pressed object, another
                // object, or null for nothing.
                dragged = pressed ? pressed.OnPointerDown(point, 0) : null;
                if (dragged)
                {
                    // The offset keeps the grab point under the finger: an object at (2, 3, 1)
                    // pressed at (2.5, 3) gets offset (-0.5, 0, 1), so its z stays 1 while it
                    // moves.
                    dragOffset = dragged.Position - (Vector3)point;
                }
            }
            else if (Input.GetMouseButton(0) && dragged)
            {
                dragged.Position = (Vector3)point + dragOffset;
                foreach (IEntity entity in dragged.GetOverlappingEntities())
                {
                    dragged.OnHover(entity);
                }
            }
            else if (Input.GetMouseButtonUp(0))
            {
                // A press that hardly moved is a tap.
                if (pressed && (point - pressPoint).sqrMagnitude < 0.01f)
                {
                    pressed.OnTap(point, 0);
                }
                IObject released = dragged ? dragged.OnPointerUp(point, 0) : null;
                if (released)
                {
                    released.OnReleased();
                }
                pressed = dragged = null;
            }

            // Entities are looked up again each frame, so objects created or destroyed during
            // input handling are counted.
            foreach (IEntity entity in GetComponentsInChildren<IEntity>())
            {
                entity.IUpdate();
            }
        }

        /// <summary>
        /// The front-most object (lowest z) whose collider holds the point.
        /// </summary>
        IObject GetIObjectAt(Vector2 point)
        {
            IObject front = null;
            foreach (IObject item in GetComponentsInChildren<IObject>())
            {
                Collider2D collider = item.MainCollider;
                if (!collider || !collider.enabled)
                {
                    continue;
                }
                Bounds bounds = collider.bounds;
                bool under = bounds.min.x <= point.x && point.x <= bounds.max.x && bounds.min.y <= point.y && point.y <= bounds.max.y;
                // Lower z wins; on equal z the first one found is kept.
                if (under && (!front || item.Position.z < front.Position.z))
                {
                    front = item;
                }
            }
            return front;
        }

        public IEntity GetIEntityByInstanceId(int instanceId)
        {
            foreach (IEntity entity in GetComponentsInChildren<IEntity>())
            {
                // Matches on the instance id of the entity's MainCollider, not on its game id, so
                // an entity without a collider is never returned.
                if (entity.MainCollider && entity.MainCollider.GetInstanceID() == instanceId)
                {
                    return entity;
                }
            }
            return null;
        }
    }
}
