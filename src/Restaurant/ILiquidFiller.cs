/*
 * Two interfaces for liquid colour sources; the first also returns its entity.
 */
using Core.Enitites;
using UnityEngine;

namespace Restaurant
{
    public interface ILiquidFiller
    { 
        IEntity GetEntity();
        Color GetLiquidColor();
    }
    public interface LiquidFiller
    {
        Color GetLiquidColor();
    }
}
