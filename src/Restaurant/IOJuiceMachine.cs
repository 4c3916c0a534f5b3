/*
 * Static juice dispenser with one dock: a released liquid carrier is parented and seated on
 * baseLine, and each tap flips the LED sprite, plays a sound, runs the tap animation and fills any
 * docked carrier with yellow liquid. OnChildRemoved empties the dock so another carrier can enter.
 */
using UnityEngine;
using Core.Enitites;

namespace Restaurant
{
	public class IOJuiceMachine : IObject,ILiquidFiller
	{
		public Sprite defaultLED;
		public Sprite greenLED;
		private SpriteRenderer spriteRenderer;
		public Vector3 baseLine;
		public IOOnTapAnimation juiceAnimation;
		private IOLiquidCarrier liquidCarrier;
		private AudioClip clip;

		#region Enity

		public override void Init()
        {
            id = ID_Restaurant.JUICE_MACHINE;
			isStatic = true;
			spriteRenderer = GetComponent<SpriteRenderer>();
			if (spriteRenderer.sprite == null){
				spriteRenderer.sprite = greenLED;
			}
			// 24 matches the id IOGlass assigns; cups are listed too, but only IOLiquidCarrier
			// instances are docked.
			onReleaseFilter.AddInteractors(24, ID_Restaurant.CUP);
			clip =  Resources.Load<AudioClip>("Audio/coffee machine");

        }

		public override bool OnHandleInteractee(IObject interactee)
		{
			if (liquidCarrier)
			{
				return false;
			}

			// A non-carrier leaves the field null, so the dock stays free and false is returned.
			liquidCarrier = interactee as IOLiquidCarrier;

			if (liquidCarrier)
			{
				Vector3 newPos = transform.TransformPoint(baseLine);

				liquidCarrier.SetParent(this);
				newPos = transform.InverseTransformPoint(liquidCarrier.PositionAfterSettingBottom(newPos.y));
				newPos.x = baseLine.x;
				newPos.z = baseLine.z;
				// Docks the carrier with its bottom on baseLine, in this machine's local space.
				liquidCarrier.MoveTo(newPos, null, true);

				return true;
			}

			return false;
		}

		public override IObject OnPointerDown(Vector2 worldPoint, int pointerId)
		{
			// Pointer presses on the machine yield no object.
			return null;
		}

		public override void OnChildRemoved(IEntity child)
		{
			if (child == liquidCarrier)
			{
				liquidCarrier = null;
			}
		}

		public override bool OnTap(UnityEngine.Vector2 worldPos, int pointerId)
		{
			changeSprite();
			PlaySound(clip, true);
			juiceAnimation.OnTap(worldPos, pointerId);

			if (liquidCarrier)
			{
				// Fills with amount 1 and passes this machine as the ILiquidFiller, whose colour
				// is yellow.
				liquidCarrier.FillLiquid(this, 1f);
			}

			return true;
		}

		public void changeSprite()
		{
			// Any sprite other than defaultLED switches to defaultLED, so green and default
			// alternate.
			spriteRenderer.sprite = spriteRenderer.sprite == defaultLED ? greenLED : defaultLED;
		}
		#endregion

		#region gizmos

		private void OnDrawGizmosSelected()
		{
			Gizmos.color = Color.red;
			Vector3 leftEnd = new Vector3(-(Width * 0.5f) + baseLine.x, baseLine.y, baseLine.z);
			Vector3 rightEnd = new Vector3((Width * 0.5f) + baseLine.x, baseLine.y, baseLine.z);
			leftEnd = transform.TransformPoint(leftEnd);
			rightEnd = transform.TransformPoint(rightEnd);
			Gizmos.DrawLine(leftEnd, rightEnd);
		}
		#endregion
		#region ILiquidFiller

		public IEntity GetEntity()
		{
			return this;
		}

		public Color GetLiquidColor()
		{
			return Color.yellow;
		}

		#endregion
	}
}
