using Core.Enitites;
using UnityEngine;

namespace Restaurant
{
	/// <summary>
	/// A static tap that fills a carrier held under it with water.
	/// </summary>
	public class IOWaterTap : IOSimple, ILiquidFiller
	{
		private Color waterColor = new Color(0.6f, 0.85f, 1f, 0.6f);

		#region Enity

		public override void Init()
		{
			base.Init();
			id = ID_Restaurant.WATER_TAP;
			isStatic = true;
		}

		public void FillWater(IOLiquidCarrier carrier)
		{
			carrier.FillLiquid(this, 1f);
		}

		#endregion

		#region ILiquidFiller

		public IEntity GetEntity()
		{
			return this;
		}

		public Color GetLiquidColor()
		{
			return waterColor;
		}

		#endregion
	}
}
