// Stand-in for the vendor's plug-in manager and its analytics service: nothing is sent; each event
// is kept and printed.
using System.Collections.Generic;
using UnityEngine;

namespace ZENDAROPlugin
{
    public class PluginManager
    {
        public static readonly PluginManager Instance = new PluginManager();

        public readonly Analytics analytics = new Analytics();
    }

    public class Analytics
    {
        /// <summary>
        /// Each event as its name followed by its parameters (stand-in only).
        /// </summary>
        public readonly List<string[]> events = new List<string[]>();

        public void LogEvent(string name, params string[] parameters)
        {
            List<string> logged = new List<string> { name };
            logged.AddRange(parameters);
            events.Add(logged.ToArray());
            Debug.Log("analytics: " + string.Join(", ", logged));
        }
    }
}
