/*
 * Tappable candle that toggles between its on and off sprites, plays a click, and drives a child
 * Animator so the flame animation follows the sprite state.
 */
using UnityEngine;
using Core.Enitites;

namespace Restaurant
{
	public class IOCandle : IOSimple
	{
		private SpriteRenderer spriteRenderer;
		public Sprite on;
		public Sprite off;
		private int current;
		private AudioClip tapSound;
		private bool isOn;
		Animator candleAnimation;

		#region Entity

		public override void Init()
		{
			base.Init();
			id = ID_Restaurant.CANDLE;
			spriteRenderer = GetComponent<SpriteRenderer>();
			// A sprite set in the scene is kept; only an empty renderer starts on the on sprite.
			if (spriteRenderer.sprite == null) {
				spriteRenderer.sprite = on;
			}
			isOn = true;
			candleAnimation = GetComponentInChildren<Animator> ();
			tapSound = Resources.Load<AudioClip>("Audio/candle click");
		}

		public override bool OnTap(UnityEngine.Vector2 worldPos, int pointerId)
		{
			changeSprite();
			PlaySound(tapSound, true);
			return true;
		}

		public void changeSprite()
		{
			// Any sprite other than on, including one set in the scene, switches to on.
			spriteRenderer.sprite = spriteRenderer.sprite == on ? off : on;
		
			if (spriteRenderer.sprite.Equals(off)) {	
				candleAnimation.Play ("CandleAnimation");
				print ("Candle Animation");
			} else if (spriteRenderer.sprite.Equals(on)) {
				candleAnimation.Play ("Idle");
			}
		}	

		#endregion
	}
}
