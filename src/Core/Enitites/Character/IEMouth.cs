/*
 * Lets the mouth consume any IOEatable handed to it, which by default destroys that object, and
 * play "Drink" when a drinkable hovers over it; Init must run first, since it fetches the
 * Animator.
 */
using UnityEngine;

namespace Core.Enitites.Character
{
    /// <summary>
    /// Eats what is eatable and drinks from what is held over it.
    /// </summary>
    public class IEMouth : IEntity
    {
        Animator animator;

        #region Enity

        public override void Init()
        {
            base.Init();
            id = ID.MOUTH;
            animator = GetComponent<Animator>();
        }

        public override bool OnHandleInteractee(IObject interactee)
        {
            IOEatable eatable = interactee as IOEatable;
            if (eatable)
            {
                eatable.OnConsume();
                return true;
            }
            return false;
        }

        public void OnDrinkableHover(IObject drinkable)
        {
            animator.Play("Drink");
        }

        #endregion
    }
}
