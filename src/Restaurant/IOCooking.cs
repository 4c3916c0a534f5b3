/*
 * Entity with an empty Init that accepts every interactee by returning true.
 */
using Core.Enitites;

namespace Restaurant
{
	public class IOCooking : IObject
	{

		#region Enity

		public override void Init()
		{
		}

		public override bool OnHandleInteractee(IObject interactee)
		{
			return true;
		}
		#endregion
	}
}
