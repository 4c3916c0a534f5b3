using Core.Enitites;
using System.Collections;
using UnityEngine;

namespace Restaurant
{
	/// <summary>
	/// An ingredient that can be prepared with another into a dish.
	/// </summary>
	public class IOPreparable : IOEatable
	{
		#region Enity

		/// <summary>
		/// Set by the chopping pad when this is placed on it and cleared when it is removed.
		/// </summary>
		public bool isSliceable;
		protected Vector3 initPos;

		public override void Init()
		{
			base.Init();
			id = ID_Restaurant.PREPARABLE;
		}

		/// <summary>
		/// Moves off-screen to y -25 and waits 5 seconds, then returns to the start position
		/// unparented and released.
		/// </summary>
		public override IEnumerator ResetPosition()
		{
			Position = new Vector3(Position.x, -25, 10);
			yield return new WaitForSeconds(5);
			gameObject.SetActive(true);
			transform.position = initPos;
			base.SetParent(null);
			OnReleased();
		}

		/// <summary>
		/// On the next frame, makes the prefab under parent at localPosition as created food, starts
		/// its entities, and consumes both ingredients.
		/// </summary>
		public IEnumerator PrepareFood(string prefab, Vector3 localPosition, IOPreparable other, Transform parent)
		{
			yield return null;
			GameObject food = Instantiate(Resources.Load<GameObject>(prefab));
			food.transform.SetParent(parent);
			food.transform.localPosition = localPosition;
			food.GetComponent<IOFood>().isCreated = true;
			IEntity[] entities = food.transform.GetComponentsInChildren<IEntity>();
			foreach (IEntity entity in entities)
			{
				entity.SetISystem();
				entity.Init();
			}
			OnConsume();
			other.OnConsume();
		}

		#endregion
	}
}
