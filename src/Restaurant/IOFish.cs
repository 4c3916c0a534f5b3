/*
 * Fish that many kitchen stations accept; the chopping pad sets isSliceable while it holds it,
 * SetStatic toggles the inherited isStatic flag, and eating or trashing runs a five-second
 * park-and-return.
 */
using UnityEngine;
using System.Collections;
using Core.Enitites;

namespace Restaurant
{
	public class IOFish : IOEatable
	{
		#region Enity

		public bool isSliceable;
		Vector3 initPos;

		public override void Init()
		{
			base.Init();
			id = ID_Restaurant.FISH;
			onReleaseFilter.AddInteractors(ID_Restaurant.KNIFE, ID_Restaurant.CHOPPINGPAD, ID_Restaurant.MOUTH, ID_Restaurant.OVEN, ID_Restaurant.FRIDGE,
                ID_Restaurant.PLATE, ID_Restaurant.STOVEPOT);
			initPos = transform.position;
		}

		public void SetStatic(bool status)
		{
			isStatic = status;
			print("static called " + status);

		}
		public override IEnumerator ResetPosition()
		{
			// y -25 and z 10 keep x but move the fish far below its start point until the wait
			// ends.
			Position = new Vector3(Position.x, -25, 10);
			yield return new WaitForSeconds(5);
			gameObject.SetActive(true);
			transform.position = initPos;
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
