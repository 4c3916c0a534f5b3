/*
 * Fruit with id 4, which the chopping pad and several filters match by number; it carries a juice
 * colour and an optional sliced prefab name, and eating or trashing sends it through the
 * five-second park-and-return.
 */
using System.Collections;
using Core.Enitites;
using UnityEngine;

namespace Restaurant
{
	public class IOFruit : IOEatable
	{
		#region Enity

		public Color fruitJuiceColor;
        [HideInInspector]
		public bool isSliceable;
		/// <summary>
		/// Left empty, the chopping pad refuses to dock this fruit.
		/// </summary>
		public string slicedPrefabName;
		Vector3 initPos;

		public override void Init()
		{
			base.Init();
			id = 4;
			onReleaseFilter.AddInteractors(ID_Restaurant.MIXERPOT, ID_Restaurant.MOUTH,
				ID_Restaurant.CHOPPINGPAD, ID_Restaurant.PLATE, 104);
			initPos = transform.position;
		}

		public void SetStatic(bool status)
		{
			isStatic = status;
			print("static called " + status);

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
	}
}
