/*
 * Static helper that forwards an analytics event name and its string parameters to the plugin
 * manager's analytics instance.
 */
using System.Xml.Serialization;
using UnityEngine;
using UnityEngine.SceneManagement;
using ZENDAROPlugin;

public static class Stub
{

	#region Custom code
	
	public static void LogEvent(string name, params string[] parameters)
	{
		ZENDAROPlugin.PluginManager.Instance.analytics.LogEvent(name, parameters);
	}

	#endregion
}
