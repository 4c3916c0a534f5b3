/*
 * Attachable component whose Start and Update bodies are empty, so it does nothing.
 */
using UnityEngine;

public class IODiscoLight : MonoBehaviour {

	void Start () {
	
	}
	
	void Update () {
	
	}
}
