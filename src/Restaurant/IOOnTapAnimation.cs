/*
 * Each tap fires the Animator's "isClicked" trigger and plays the clip found on the object's
 * AudioSource at Init, so Init must run before OnTap.
 */
using UnityEngine;

namespace Restaurant {
    [RequireComponent(typeof(Animator))]
    public class IOOnTapAnimation: IOSimpleRes {
        // animator
        public Animator animator;

        // audio clip
        AudioClip clip;

        public override void Init() {
            base.Init();

            animator = GetComponent<Animator>();

            AudioSource ac = GetComponent<AudioSource>();

            // Without an AudioSource, clip stays null and taps only animate.
            if (ac) {
                clip = ac.clip;
            }
        }

        public override bool OnTap(Vector2 worldPos, int pointerId) {
            // plat animator 
            animator.SetTrigger("isClicked");

            // play audio
            if(clip) {
                PlaySound(clip, true);
            }
            return true;
        }

        // public method to set tint color
        public void SetTintColor(Color color) {
            // The SpriteRenderer is looked up anew on each call.
            GetComponent<SpriteRenderer>().color = color;
        }
    }
}
