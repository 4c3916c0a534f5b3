/*
 * Keeps a list of parcel objects and, on Switch, makes the target scene current, then moves each
 * parcel under that scene near the spawn point. Init must run before SendParcel because it creates
 * the list, and Switch empties the list afterwards.
 */
using System.Collections.Generic;
using Core.Common;
using Core.Systems;
using Core.UI;
using UnityEngine;

namespace Core.Enitites
{
    public class IOSceneSwitch: IObject
    {
        public InteractiveSystem targetScene;
        public Transform spawnPoint;
        List<IObject> parcels;

        public IOSceneSwitch()
        {

        }

        public override void Init()
        {
            isStatic = true;
            parcels = new List<IObject>();
        }
        public void SendParcel(IObject parcel)
        {
            parcels.Add(parcel);
        }
        public void Switch()
        {
            Stub.LogEvent("Switch Scene", new string[] { "Scene", targetScene.name });
            SceneManager.SetScene(targetScene);
            foreach(IObject parcel in parcels)
            {
                parcel.transform.SetParent(targetScene.transform);
                Vector2 spawnPosition = spawnPoint.position;
                // The integer overload excludes the upper bound, so x shifts by a whole -2, -1 or
                // 0, while y shifts by any float from -2 to 2.
                spawnPosition.x += Random.Range(-2, 1);
                spawnPosition.y += Random.Range(-2f, 2f);
                parcel.Position = spawnPosition;

                SetISystemRecursively(parcel);

                parcel.OnReleased();
            }
            parcels.Clear();
        }

        private void SetISystemRecursively(IEntity iEntity)
        {
            // The result includes the parcel's own IEntity component, not just its descendants.
            IEntity[] children = iEntity.GetComponentsInChildren<IEntity>();

            foreach(IEntity child in children)
            {
                child.SetISystem();
            }
        }
    }

}
