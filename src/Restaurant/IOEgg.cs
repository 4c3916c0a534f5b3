/*
 * Egg that can go to the stove pot or a mouth; eating or trashing parks it out of view and after
 * five seconds returns it, unparented, to the world position taken at Init.
 */
using Core.Enitites;
using System.Collections;
using UnityEngine;

namespace Restaurant
{
	public class IOEgg : IOEatable
	{
		#region Enity

		public override void Init()
		{
			base.Init();
			id = ID_Restaurant.EGG;
			onReleaseFilter.AddInteractors(ID_Restaurant.STOVEPOT, ID_Restaurant.MOUTH);
			initPos = transform.position;
		}

		public override IEnumerator ResetPosition()
		{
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

		Vector3 initPos;
	}
}
