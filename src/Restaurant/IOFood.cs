/*
 * Food item with two trash paths: a copy flagged isCreated is destroyed, while the scene original
 * starts Regenerate with the parent and local position captured at Init.
 */
using Core.Enitites;
using System.Collections;
using UnityEngine;

namespace Restaurant
{
	public class IOFood : IOEatable
	{
		#region Enity

		[HideInInspector]
		public bool isSliceable;
		[HideInInspector]
		public bool isCreated;
		/// <summary>
		/// The chopping pad only accepts this food when this name is non-empty.
		/// </summary>
		public string slicedPrefabName;
		private Transform origParent;
		private Vector3 origPos;
		Vector3 initPos;

		public override void Init()
		{
			base.Init();
			id = ID_Restaurant.FOOD;
			onReleaseFilter.AddInteractors(ID_Restaurant.PLATE, 101, ID_Restaurant.STOVEPOT,
			ID_Restaurant.KNIFE, ID_Restaurant.CHOPPINGPAD, ID_Restaurant.OVEN,
			ID_Restaurant.MOUTH, 104);
			origPos = LocalPosition;
			initPos = transform.position;
			origParent = transform.parent;
		}

		public override void OnConsume()
		{
			OnTrashed();
		}

		public override bool OnTrashed()
		{
			if (isCreated)
			{
				print("OnTrash Foodd ");
				Destroy(gameObject);
				return true;
			}
			// Started on iSystem, so the coroutine belongs to that component rather than to this
			// item.
			iSystem.StartCoroutine(Regenerate(origParent, origPos));
			return true;
		}

		public void SetStatic(bool status)
		{
			isStatic = status;
			print("static called " + status);
		}
		public override IEnumerator ResetPosition()
		{
			Position = new Vector3(LocalPosition.x, -25, 10);
			yield return new WaitForSeconds(5);
			gameObject.SetActive(true);
			transform.position = initPos;
			base.SetParent(null);
			OnReleased();
		}

		#endregion
	}
}
