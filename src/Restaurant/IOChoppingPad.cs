/*
 * Static pad that docks one sliceable item at a time: when an accepted item is released on it, the
 * pad parents it, marks it sliceable and seats its bottom on baseLine; when the child leaves,
 * OnChildRemoved clears that flag again. Both switches dispatch on the item's id and cast to the
 * matching class, so an object whose id and type disagree throws InvalidCastException.
 */
using Core.Enitites;
using UnityEngine;

namespace Restaurant
{
	public class IOChoppingPad : IOSimpleRes
	{
		public Vector3 baseLine;

		#region Enity

		public override void Init()
		{
			base.Init();
			id = ID_Restaurant.CHOPPINGPAD;
			onReleaseFilter.AddInteractors(ID_Restaurant.FOOD, ID_Restaurant.FISH,
								ID_Restaurant.CABBAGE, ID_Restaurant.BROCCOLI, 4);
			isStatic = true;

		}

		public override bool OnHandleInteractee(IObject interactee)
		{
			// The pad holds one item at a time.
			if (IsOccupied())
			{
				return false;
			}

			// baseLine is in the pad's local space; this gives its world point, whose y
			// SetNewPosition uses.
			Vector3 newPos = transform.TransformPoint(baseLine);

			switch (interactee.id)
			{
				case ID_Restaurant.FISH:
					IOFish iOFish = (IOFish)interactee;
					iOFish.isSliceable = true;
					SetNewPosition(interactee, newPos);
					break;

				case ID_Restaurant.SLICEDFOOD:
					SetNewPosition(interactee, newPos);
					break;

				case ID_Restaurant.PREPARABLE:
					IOPreparable prepObject = (IOPreparable)interactee;
					prepObject.isSliceable = true;
					SetNewPosition(interactee, newPos);
					break;

				case 4:
					IOFruit fruit = (IOFruit)interactee;
					// Fruit and food are only docked when they name a sliced prefab; otherwise
					// they stay where they are.
					if (!string.IsNullOrEmpty(fruit.slicedPrefabName))
					{
						fruit.isSliceable = true;
						SetNewPosition(interactee, newPos);
					}
					break;

				case ID_Restaurant.FOOD:
					IOFood food = (IOFood)interactee;
					if (!string.IsNullOrEmpty(food.slicedPrefabName))
					{
						food.isSliceable = true;
						SetNewPosition(interactee, newPos);
					}
					break;

				case ID_Restaurant.BROCCOLI:
					IOBroccoli broccoli = (IOBroccoli)interactee;
					broccoli.isSliceable = true;
					SetNewPosition(interactee, newPos);
					break;

				case ID_Restaurant.CABBAGE:
					IOCabbage cabbage = (IOCabbage)interactee;
					cabbage.isSliceable = true;
					SetNewPosition(interactee, newPos);
					break;
			}
			// Returns true for every unoccupied case, including ids the switch does not list.
			return true;
			
		}

		private bool IsOccupied()
		{
			// Any child transform counts, not only docked items.
			if (transform.childCount > 0)
			{
				return true;
			}
			return false;
		}

		private void SetNewPosition(IObject interactee, Vector3 newPos)
		{
			interactee.SetParent(this);
			// Finds where the item sits with its bottom at the baseline's world y, then converts
			// that to pad-local coordinates.
			newPos = transform.InverseTransformPoint(interactee.PositionAfterSettingBottom(newPos.y));
			// x and z snap to baseLine, so e.g. baseLine (0.2, 0.5, -1) centers the item at local
			// x 0.2, z -1.
			newPos.x = baseLine.x;
			newPos.z = baseLine.z;
			interactee.MoveTo(newPos, null, true);
		}

		public override void OnChildRemoved(Core.Enitites.IEntity child)
		{
			switch (child.id)
			{
				case ID_Restaurant.FISH:
					IOFish iOFish = (IOFish)child;
					iOFish.isSliceable = false;
					break;

				case ID_Restaurant.PREPARABLE:
					IOPreparable iOPreparable = (IOPreparable)child;
					iOPreparable.isSliceable = false;
					break;

				case 4:
					IOFruit iOFruit = (IOFruit)child;
					iOFruit.isSliceable = false;
					break;

				case ID_Restaurant.FOOD:
					IOFood iOFood = (IOFood)child;
					iOFood.isSliceable = false;
					break;

				case ID_Restaurant.BROCCOLI:
					IOBroccoli iOBroccoli = (IOBroccoli)child;
					iOBroccoli.isSliceable = false;
					break;

				case ID_Restaurant.CABBAGE:
					IOCabbage iOCabbage = (IOCabbage)child;
					iOCabbage.isSliceable = false;
					break;

				default:
					break;
			}
		}
		private void OnDrawGizmosSelected()
		{
			Gizmos.color = Color.red;
			// Editor-only: draws the docking line one pad Width across, centered on baseLine, in
			// world space.
			Vector3 leftEnd = new Vector3(-(Width * 0.5f) + baseLine.x, baseLine.y, baseLine.z);
			Vector3 rightEnd = new Vector3((Width * 0.5f) + baseLine.x, baseLine.y, baseLine.z);
			leftEnd = transform.TransformPoint(leftEnd);
			rightEnd = transform.TransformPoint(rightEnd);
			Gizmos.DrawLine(leftEnd, rightEnd);
		}
		#endregion
	}
}
