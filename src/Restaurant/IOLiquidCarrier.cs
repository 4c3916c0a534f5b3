using Core.Enitites;
using UnityEngine;

namespace Restaurant
{
	/// <summary>
	/// Holds liquid, shown by the colour of its child "filler".
	/// </summary>
	public class IOLiquidCarrier : IOSimple
	{
		#region Enity

		/// <summary>
		/// Moves the liquid's colour toward the filler's by amount; 1 gives the filler's colour.
		/// </summary>
		public void FillLiquid(ILiquidFiller filler, float amount)
		{
			SpriteRenderer liquid = transform.Find("filler").GetComponent<SpriteRenderer>();
			liquid.color = Color.Lerp(liquid.color, filler.GetLiquidColor(), amount);
		}

		#endregion
	}
}
