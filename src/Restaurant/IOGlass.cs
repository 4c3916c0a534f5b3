/*
 * Glass whose filler sprite shows its liquid: hovering a water tap fills it, and hovering a mouth
 * while it holds liquid starts a single drinking coroutine that empties it only after 1.5 seconds
 * of continuous overlap.
 */
using Core.Enitites;
using Core.Enitites.Character;
using System.Collections;
using UnityEngine;

namespace Restaurant
{
	public class IOGlass : IOLiquidCarrier
	{
		#region Fields

		private SpriteRenderer fillerRenderer;
		private AudioClip drinkClip;
		private bool drinking;
		private Color emptyColor = new Color(0, 0, 0, 0);

		#endregion

		#region Entity

		public override void Init()
		{
			base.Init();
			// 24 is also listed in the juice machine's filter.
			id = 24;
			onReleaseFilter.AddInteractors(
				ID_Restaurant.JUICE_MACHINE,
				ID_Restaurant.WATER_TAP,
				104,
				101,
				ID_Restaurant.MOUTH);

			groundHitClip = Resources.Load<AudioClip>("Audio/ceramic_impact");
			fillerRenderer = transform.Find("filler").GetComponent<SpriteRenderer>();
			drinkClip = Resources.Load<AudioClip>("Audio/drinking");
		}

		public override bool OnHover(IEntity interactor)
		{
			if (interactor as IOWaterTap)
			{
				((IOWaterTap)interactor).FillWater(this);
			}
			else if (interactor as IEMouth)
			{
				// A fully transparent filler colour means the glass is empty.
				if (!fillerRenderer.color.Equals(emptyColor))
				{
					((IEMouth)interactor).OnDrinkableHover(this);

					// The drinking flag keeps repeated hover calls from starting parallel
					// coroutines.
					if (!drinking)
					{
						StartCoroutine(OnDrink(interactor as IEMouth));
					}
				}
			}

			return base.OnHover(interactor);
		}

		public IEnumerator OnDrink(IEMouth mouth)
		{
			drinking = true;

			float t = 1.5f;

			// The first check comes after one frame; e.g. leaving after 1 s ends with t near 0.5
			// and the glass stays full.
			do
			{
				yield return null;
				t -= Time.deltaTime;
			}
			while (Overlapping(mouth.MainCollider.bounds, MainCollider.bounds) && t > 0);

			if (t <= 0)
			{
				fillerRenderer.color = emptyColor;
			}
			drinking = false;
		}

		private bool Overlapping(Bounds b1, Bounds b2)
		{
			// Strict comparisons on x and y only, so touching edges do not count as overlap.
			return (b1.min.x < b2.max.x && b1.max.x > b2.min.x && b1.min.y < b2.max.y && b1.max.y > b2.min.y);
		}

		private IEnumerator MoveDownwards()
		{
			Vector3 newPos = Position;
			newPos.y -= 2;
			MoveTo(newPos, null, false);
			yield return new WaitForSeconds(0.5f);
			OnReleased();
		}

		public override bool OnTrashed()
		{
			Destroy(gameObject);
			return true;
		}

		#endregion
	}
}
