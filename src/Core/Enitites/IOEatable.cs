using System.Collections;
using UnityEngine;

namespace Core.Enitites
{
    public abstract class IOEatable : IOSimple
    {
        #region Enity

        public virtual void OnConsume()
        {
            Destroy(gameObject);
        }

        public abstract IEnumerator ResetPosition();

        /// <summary>
        /// Hides this object for 5 seconds, then shows it again under the parent at the local position.
        /// </summary>
        public IEnumerator Regenerate(Transform parent, Vector3 localPosition)
        {
            gameObject.SetActive(false);
            yield return new WaitForSeconds(5);
            transform.SetParent(parent);
            transform.localPosition = localPosition;
            gameObject.SetActive(true);
        }

        #endregion
    }
}
