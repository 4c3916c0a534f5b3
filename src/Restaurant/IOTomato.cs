namespace Restaurant
{
	public class IOTomato : IOPreparable
	{
		#region Enity

		/// <summary>
		/// Dropped on another preparable, such as the brinjal, it is offered to it.
		/// </summary>
		public override void Init()
		{
			base.Init();
			id = ID_Restaurant.TOMATO;
			onReleaseFilter.AddInteractors(ID_Restaurant.PREPARABLE);
		}

		#endregion
	}
}
