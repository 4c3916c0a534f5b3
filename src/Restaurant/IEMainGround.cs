/*
 * Keeps items inside the playfield: Init reads horizontal limits from iSystem's BoxCollider2D and
 * a floor from the camera's lower view edge. Each handled interactee found past them is moved back
 * inside with a recomputed depth, and a zero correction vector means nothing needs to move.
 */
using Restaurant;
using UnityEngine;

namespace Restaurant
{
	public class IEMainGround : Core.Enitites.IEGround
	{
		private float leftLimit;
		private float rightLimit;
		private float bottomLimit;

		public override void Init()
		{
			base.Init();
			BoxCollider2D col2d = iSystem.GetComponent<BoxCollider2D>();
			leftLimit = col2d.bounds.min.x;
			rightLimit = col2d.bounds.max.x;
			// Orthographic size is half the view height, so this is the lowest visible world y.
			bottomLimit = iSystem.Camera.transform.position.y - iSystem.Camera.orthographicSize;
		}

		public override bool OnHandleInteractee(Core.Enitites.IObject interactee)
		{
			base.OnHandleInteractee(interactee);

			Vector3 correctGroundedPos = Vector3.zero;

			if (interactee.Bottom < bottomLimit)
			{
				correctGroundedPos = interactee.PositionAfterSettingBottom(bottomLimit);
			}

			if (interactee.Left < leftLimit)
			{
				// e.g. leftLimit -10 and Width 2 give x -9, one half-width inside the wall.
				correctGroundedPos.x = leftLimit + interactee.Width * 0.5f;
				// Keeps a floor-corrected y if one was set, else the current y, so an x-only fix
				// leaves the height unchanged.
				correctGroundedPos.y = correctGroundedPos.y != 0f ? correctGroundedPos.y : interactee.Position.y;
			}
			else if (interactee.Right > rightLimit)
			{
				correctGroundedPos.x = rightLimit - interactee.Width * 0.5f;
				correctGroundedPos.y = correctGroundedPos.y != 0f ? correctGroundedPos.y : interactee.Position.y;
			}

			if (correctGroundedPos != Vector3.zero)
			{
				// Depth follows the item's corrected bottom edge through GetZOrder.
				correctGroundedPos.z = GetZOrder(interactee.Bottom + correctGroundedPos.y - interactee.Position.y);
				interactee.MoveTo(correctGroundedPos, null, false);
			}

			return true;
		}
	}
}
