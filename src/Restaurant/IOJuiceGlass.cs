/*
 * Plain simple object that only sets its id to JUICEGLASS after base setup.
 */
using UnityEngine;
using Core.Enitites;

namespace Restaurant
{
    public class IOJuiceGlass : IOSimple
    {
        public override void Init()
        {
            base.Init();
            id = ID_Restaurant.JUICEGLASS;
        }
    }
}
