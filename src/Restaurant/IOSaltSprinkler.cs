/*
 * Runs a salt shaker that tilts while held, playing a sprinkle animation and sound, and restores
 * both on release. Init caches the rest rotation, the animator instance and the "Sound" child that
 * the pointer handlers toggle.
 */
using Core.Enitites;
using UnityEngine;

namespace Restaurant
{
    public class IOSaltSprinkler : IOSimple
    {
        Vector3 baseLine;

        public Vector3 flowAnimation;
        Quaternion startRotation;

        public Vector3 rotate;

        Animator saltAnim;
        GameObject sprinklerSound;
        public override void Init()
        {
            base.Init();
            id = ID_Restaurant.SALTBOTTLE;
            onReleaseFilter.AddInteractors(new int[] { 5, 3, 7 });
            startRotation = transform.rotation;
            saltAnim =  Instantiate(Resources.Load<Animator>("Salt"));
            sprinklerSound = transform.Find("Sound").gameObject;
        }
        public override IObject OnPointerDown(Vector2 worldPoint, int pointerId)
        {
            if (base.OnPointerDown(worldPoint, pointerId))
            {
                
                // Relative rotation, whereas release restores the cached absolute rotation, so a
                // press adds rotate to the current pose.
                transform.Rotate(rotate);
                sprinklerSound.SetActive(true);

                saltAnim.Play("SaltAnimation");
                // The animator is reparented and placed at flowAnimation on every press.
                saltAnim.transform.parent = transform;
                saltAnim.transform.localPosition = flowAnimation;

                return this;
            }

            // Returns null instead of forwarding to the base handler when the press is not
            // accepted.
            return null;
        }

        public override IObject OnPointerUp(Vector2 worldPoint, int pointerId)
        {
            if (base.OnPointerUp(worldPoint, pointerId))
            {
                sprinklerSound.SetActive(false);
                saltAnim.Play("Idel");
                transform.rotation = startRotation;
                return this;
            }

            return null;
        }

    }
}
