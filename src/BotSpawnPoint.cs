using System.Collections.Generic;
using UnityEngine;

public class BotSpawnPoint : MonoBehaviour
{
	/// <summary>
	/// The bots in play; each removal takes its bot out.
	/// </summary>
	public static List<GameObject> Bots = new List<GameObject> ();
}
