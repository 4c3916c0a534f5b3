using System.Collections.Generic;

namespace Core.Common
{
    /// <summary>
    /// The ids of the entities that an object may be handed to when it is let go.
    /// </summary>
    public class InteractorFilter
    {
        readonly HashSet<int> ids = new HashSet<int>();

        public void AddInteractors(params int[] interactors)
        {
            ids.UnionWith(interactors);
        }

        public bool Contains(int id)
        {
            return ids.Contains(id);
        }
    }
}
