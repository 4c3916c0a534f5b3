/*
 * Bundles an easing function with its step size, an optional WaitForSeconds and a finish callback
 * into one object; GetGroundHitFunction presets EaseOutBounce with step 0.03, no wait and
 * playGroundHitSound set.
 */
using UnityEngine;
using Core.Enitites;

namespace Library
{
	public class LerpFunction
	{
		#region Delegates

		public delegate void IObjectDelegate(IObject iObject);

		#endregion


		public EasingFunction.Function function;
		public float step;
		public WaitForSeconds wait;
		public IObjectDelegate OnFinish;
		public bool playGroundHitSound;
		private static EasingFunction.Function fc;

		public static LerpFunction GetLerpFunction(EasingFunction.Function function, float step, WaitForSeconds wait = null)
		{
			return new LerpFunction { function = function, step = step, wait = wait };
		}

		public static LerpFunction GetGroundHitFunction()
		{
			return new LerpFunction{ function = EasingFunction.EaseOutBounce, step = 0.03f, wait = null, playGroundHitSound = true};
		}
	}
}
