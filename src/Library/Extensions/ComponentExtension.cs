/*
 * Builds a dotted hierarchy path for analytics by prefixing each ancestor's name in turn up to the
 * root, e.g. a component on Pot under Stove under Kitchen yields Kitchen.Stove.Pot.
 */
using UnityEngine;

namespace Library.Extensions
{
    public static class ComponentExtension
    {

        public static string GetAnalyticsName(this Component component)
        {
            string name = component.name;

            for (Transform parent = component.transform; parent.parent != null; parent = parent.parent)
                name = parent.parent.name + "." + name;

            return name;
        }
    }
}
