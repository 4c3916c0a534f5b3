/*
 * Cup that accepts the juice machine, starts on the empty sprite and, one second after filledCup
 * is called, shows the filled sprite and remembers that state.
 */
using UnityEngine;
using System.Collections;
using Core.Enitites;
using Restaurant;

namespace Restaurant
{
	public class IOCup : IOSimpleRes
	{
		public Sprite empty;
		public Sprite filled;
		private SpriteRenderer spriteRenderer;
		bool glassFilled;
		#region Entity

		public override void Init()
		{
			base.Init();

			id = ID_Restaurant.CUP;
			onReleaseFilter.AddInteractors(ID_Restaurant.JUICE_MACHINE);
			spriteRenderer = GetComponent<SpriteRenderer>();
			spriteRenderer.sprite = empty;
			groundHitClip = Resources.Load<AudioClip>("Audio/ceramic_impact");
			// If Init runs again after filling, the filled sprite is restored.
			if (glassFilled) {
				spriteRenderer.sprite = filled;
			}
		}

		public  void filledCup(){
			StartCoroutine (waitTillFilled ());
		}

		IEnumerator waitTillFilled(){
			yield return new WaitForSeconds (1);
			spriteRenderer.sprite = filled;
			glassFilled = true;

		}

		#endregion
	}
}
