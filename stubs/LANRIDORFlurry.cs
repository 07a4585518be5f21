// Stand-in for the game's link to the Flurry analytics service, which can't be had here: it logs
// each event it is sent and keeps it, and sends nothing anywhere.
using System.Collections.Generic;
using UnityEngine;

public class LANRIDORFlurry : MonoBehaviour
{
	public readonly List<string> events = new List<string> ();

	public void pSetEventKeyVal (string key, string value)
	{
		Debug.Log ("Analytics event " + key + ": " + value);
		events.Add (key + ": " + value);
	}
}
