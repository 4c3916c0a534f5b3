/*
 * Runs a pourable bottle that tilts while held, shows a looping liquid stream with sound, and
 * fills the nearest liquid carrier under its lid trigger. Init builds the stream and sound
 * children and caches the lid collider. OnPointerDown enables the lid and tilts the bottle, and
 * OnPointerUp undoes both. While the lid is enabled, IUpdate collects overlapping entities through
 * GetInteractors. SortColliders and SortList reorder those hits so that near-equal-depth colliders
 * are tried closest first.
 */
using Core.Enitites;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
namespace Restaurant
{
    public class IORotateBottle : IOSimple, ILiquidFiller
    {
        public Color liquidColor;

        public float waterFallZ;

        public Vector3 flowAnimation;
        /// <summary>
        /// Captured in Init and restored on release, so the tilt set from rotate never accumulates.
        /// </summary>
        Quaternion startRotation;

        public Vector3 rotate;

        GameObject waterFall;
        IOLiquidCarrier liquidCarrier;
        BoxCollider2D lidCollider;
        Transform lidTransform;
        int counter;

        /// <summary>
        /// Fixed overlap buffer: OverlapCollider stops at its length, so at most 50 hits per frame
        /// are seen.
        /// </summary>
        Collider2D[] collidersC = new Collider2D[50];
        ContactFilter2D contactFilterC = new ContactFilter2D();
        GameObject soundObj;

        public override void Init()
        {
            base.Init();

            onReleaseFilter.AddInteractors(new int[] {24});
            startRotation = transform.rotation;

            // The stream is parented to the bottle, hidden, and turned about z by waterFallZ once;
            // pointer-down later sets only its local position.
            waterFall =  Instantiate(Resources.Load<GameObject>("waterfall"));
            waterFall.transform.parent = transform;
            waterFall.SetActive(false);
            waterFall.transform.Rotate(new Vector3(0, 0, waterFallZ));

            lidTransform = transform.Find("LidCollider");
            lidCollider = lidTransform.GetComponent<BoxCollider2D>();
            contactFilterC.useTriggers = true;

            // Disabled until grabbed, so pouring can only happen while the bottle is held.
            lidCollider.enabled = false;

            soundObj = CreateChildSound();
            soundObj.SetActive(false);
        }

        public override void IUpdate()
        {
            base.IUpdate();
            // DefaultIfEmpty yields one null when nothing overlaps, so the loop still runs once
            // and the else branch counts toward stopping the stream.
            foreach (IEntity interactor in GetInteractors().DefaultIfEmpty())
            {         
                liquidCarrier = interactor as IOLiquidCarrier;

                if (liquidCarrier)
                {
                    waterFall.SetActive(true);
                    soundObj.SetActive(true);
                    // Only the nearest carrier under the lid is filled.
                    liquidCarrier.FillLiquid(this,1);
                    counter = 0;
                    break;
                }
                else
                {
                    // The count rises once per non-carrier interactor, or once when nothing overlaps, and
                    // resets on any carrier, so the stream stops only after more than 50 such checks in a row.
                    if (++counter > 50)
                    {
                        waterFall.SetActive(false);
                        soundObj.SetActive(false);
                    }
                }
            }
        }

        public override IObject OnPointerDown(Vector2 worldPoint, int pointerId)
        {
            if (base.OnPointerDown(worldPoint, pointerId))
            {
                // The lid trigger becomes active, the stream is placed at flowAnimation in local
                // space, and the bottle is set to the absolute Euler angles in rotate.
                lidCollider.enabled = true;
                waterFall.transform.parent = transform;
                waterFall.transform.localPosition = flowAnimation;
                transform.rotation = Quaternion.Euler(rotate);
                return this;
            }

            return base.OnPointerDown(worldPoint, pointerId);
        }
        public override IObject OnPointerUp(Vector2 worldPoint, int pointerId)
        {
            if (base.OnPointerUp(worldPoint, pointerId))
            {
                // Hiding the stream and sound here stops them at once instead of waiting for the
                // update counter.
                lidCollider.enabled = false;
                waterFall.SetActive(false);
                soundObj.SetActive(false);

                transform.rotation = startRotation;

                OnReleased();
            }

            return base.OnPointerUp(worldPoint, pointerId);
        }

        public IEntity GetEntity()
        {
            return this;
        }

        public Color GetLiquidColor()
        {
            return liquidColor;
        }

        /// <summary>
        /// Looping with playOnAwake, the pour sound plays whenever this child is activated and
        /// stops when it is deactivated.
        /// </summary>
        GameObject CreateChildSound()
        {
            GameObject childObject = new GameObject("Sound");
            AudioSource audioSourceObj = childObject.AddComponent<AudioSource>();
            audioSourceObj.clip = Resources.Load<AudioClip>("Audio/WaterPour");
            audioSourceObj.loop = true;
            audioSourceObj.playOnAwake = true;
            childObject.transform.parent = transform;
            
            return childObject;
        }

        /// <summary>
        /// Lazy iterator: IUpdate breaks at the first carrier, so later hits are never mapped.
        /// </summary>
        IEnumerable<IEntity> GetInteractors()
        {
            int hitCount = lidCollider.OverlapCollider(contactFilterC, collidersC);

            SortColliders(hitCount, collidersC);

            for (int i = 0; i < hitCount; ++i)
            {
                // Maps each hit collider to its entity by instance id; colliders with no entity
                // are skipped.
                IEntity interactor = iSystem.GetIEntityByInstanceId(collidersC[i].GetInstanceID());

                if (interactor)
                {
                    yield return interactor;
                }
            }
        }

        /// <summary>
        /// Finds runs of consecutive hits whose z rises by less than 0.07 over the previous hit, or
        /// falls, since the difference is signed, and sorts each run by distance. Example: z of 0,
        /// 0.05 and 0.2 gives one run over indices 0 and 1, because 0.2 - 0.05 = 0.15 ends it.
        /// </summary>
        void SortColliders(int count, Collider2D[] colliders)
        {
            float colliderSize = 0.07f;
            int from = -1;
            int to = -1;

            for (int i = 1; i < count; i++)
            {
                if (colliders[i].transform.position.z - colliders[i - 1].transform.position.z < colliderSize)
                {
                    if (from == -1)
                    {
                        from = i - 1;
                    }
                    to = i;
                }
                else if (from != -1)
                {
                    SortList(colliders, from, to);
                    from = to = -1;
                }
            }

            // Closes a run that reaches the last hit, which the loop never flushes.
            if (from != -1)
            {
                SortList(colliders, from, to);
            }
        }

        /// <summary>
        /// Exchange sort over indices from..to inclusive, ordering by squared distance to the lid,
        /// nearest first.
        /// </summary>
        void SortList(Collider2D[] colliders, int from, int to)
        {
            for (int i = from; i <= to; i++)
            {
                for (int j = i + 1; j <= to; j++)
                {
                    float precL = (lidTransform.position - colliders[i].transform.position).sqrMagnitude;
                    float currL = (lidTransform.position - colliders[j].transform.position).sqrMagnitude;
                    if (currL < precL)
                    {
                        Collider2D tmp = colliders[i];
                        colliders[i] = colliders[j];
                        colliders[j] = tmp;
                    }
                }
            }
        }
    }
}
