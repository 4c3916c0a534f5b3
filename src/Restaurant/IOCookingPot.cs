/*
 * Pot that can be released onto a stove or id 101 and offers paired calls that start or stop its
 * Animator loop together with its AudioSource.
 */
using Core.Enitites;
using UnityEngine;


namespace Restaurant
{
	public class IOCookingPot : IOSimple
	{
		Animator animator;
		AudioSource clip;

		#region Enity

		public override void Init()
		{
			base.Init();
			id = ID_Restaurant.COOKING_POT;
			onReleaseFilter.AddInteractors(ID_Restaurant.STOVE, 101);
			animator = GetComponent<Animator>();
			clip = GetComponent<AudioSource>();
		}

		public void StartCookingAnimation()
		{
			animator.Play("CoockingPotAnimation");
			clip.Play();
		}

		public void StopCookingAnimation()
		{
			animator.Play("Idle");
			clip.Stop();
		}
		#endregion
	}
}
