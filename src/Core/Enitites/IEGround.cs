using Library.Extensions;

namespace Core.Enitites
{
    /// <summary>
    /// The floor of a scene: it takes whatever nothing else takes.
    /// </summary>
    public class IEGround : IEntity
    {
        #region Enity

        public override bool OnHandleInteractee(IObject interactee)
        {
            interactee.SetParent(null);
            interactee.Position = interactee.Position.SetZ(GetZOrder(interactee.Bottom));
            return true;
        }

        /// <summary>
        /// Items standing lower are nearer the viewer.
        /// </summary>
        public float GetZOrder(float bottom)
        {
            return bottom * 0.1f;
        }

        #endregion
    }
}
