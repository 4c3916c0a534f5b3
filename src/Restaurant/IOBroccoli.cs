/*
 * Edible broccoli that the chopping pad can mark sliceable and that, when eaten or trashed, parks
 * below view and returns to its starting point after five seconds.
 */
using Core.Enitites;
using System.Collections;
using UnityEngine;

namespace Restaurant
{
	public class IOBroccoli : IOEatable
	{
		#region Enity

		public bool isSliceable;
		Vector3 initPos;

		public override void Init()
		{
			base.Init();
			id = ID_Restaurant.BROCCOLI;
			onReleaseFilter.AddInteractors(ID_Restaurant.PLATE,
				ID_Restaurant.KNIFE, ID_Restaurant.CHOPPINGPAD, ID_Restaurant.MOUTH);
			initPos = transform.position;
		}

		public override IEnumerator ResetPosition()
		{
			Position = new Vector3(Position.x, -25, 10);
			yield return new WaitForSeconds(5);
			gameObject.SetActive(true);
			transform.position = initPos;
			// Detaching and placing happen before OnReleased, which runs once the item is back at
			// its start.
			base.SetParent(null);
			OnReleased();
		}
		public override void OnConsume()
		{
			OnTrashed();
		}

		public override bool OnTrashed()
		{
			StartCoroutine(ResetPosition());
			return true;
		}
		#endregion
	}
}
