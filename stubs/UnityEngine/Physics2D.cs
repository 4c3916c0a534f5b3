// Stand-in for Unity's 2D colliders: world boxes and their overlaps, no physics.
namespace UnityEngine
{
    public struct ContactFilter2D
    {
        public bool useTriggers;
    }

    public abstract class Collider2D : Behaviour
    {
        /// <summary>
        /// The world box around the collider, at its object's depth.
        /// </summary>
        public abstract Bounds bounds { get; }

        /// <summary>
        /// Writes the other enabled colliders of active objects that overlap this one, in the order
        /// they were made, and returns how many there are.
        /// </summary>
        public int OverlapCollider(ContactFilter2D contactFilter, Collider2D[] results)
        {
            int count = 0;
            if (!enabled || !gameObject.activeInHierarchy) return 0;
            Bounds mine = bounds;
            foreach (GameObject other in GameObject.all)
            {
                if (!other.activeInHierarchy) continue;
                foreach (Component component in other.components)
                {
                    Collider2D collider = component as Collider2D;
                    if (collider == null || collider == this || !collider.enabled || count == results.Length) continue;
                    Bounds theirs = collider.bounds;
                    if (mine.min.x < theirs.max.x && mine.max.x > theirs.min.x && mine.min.y < theirs.max.y && mine.max.y > theirs.min.y)
                        results[count++] = collider;
                }
            }
            return count;
        }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
        public Vector2 offset;

        public override Bounds bounds
        {
            get
            {
                Vector3 centre = transform.TransformPoint(offset);
                Bounds box = new Bounds { min = centre, max = centre };
                for (int corner = 0; corner < 4; corner++)
                {
                    Vector3 point = transform.TransformPoint(offset + new Vector2((corner % 2 - 0.5f) * size.x, (corner / 2 - 0.5f) * size.y));
                    box.min = new Vector3(System.Math.Min(box.min.x, point.x), System.Math.Min(box.min.y, point.y), centre.z);
                    box.max = new Vector3(System.Math.Max(box.max.x, point.x), System.Math.Max(box.max.y, point.y), centre.z);
                }
                return box;
            }
        }
    }
}
