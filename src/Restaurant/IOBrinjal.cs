/*
 * Preparable brinjal that combines with a tomato into VegFood and, when eaten or trashed, runs the
 * inherited ResetPosition coroutine.
 */
using Core.Enitites;

namespace Restaurant
{
	public class IOBrinjal : IOPreparable
	{

		#region Enity

		public override void Init()
		{
			base.Init();

			onReleaseFilter.AddInteractors(ID_Restaurant.PLATE,
				ID_Restaurant.STOVEPOT, ID_Restaurant.CHOPPINGPAD, ID_Restaurant.KNIFE,
				ID_Restaurant.MOUTH,
				ID_Restaurant.TOMATO
			);
			initPos = transform.position;
		}

		public override bool OnHandleInteractee(IObject interactee)
		{
			// Any IOPreparable is accepted, but only a tomato starts PrepareFood; other
			// interactees are refused with false.
			if (interactee as IOPreparable)
			{
				if (interactee as IOTomato)
				{
					StartCoroutine(PrepareFood("VegFood", LocalPosition,
						(IOPreparable)interactee, Parent));
				}
				return true;
			}
			return false;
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
