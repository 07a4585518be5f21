/*
 * Holds the game's shared state: a static Instance, the player's counters, the inventory and the
 * UI handles. Each physics step advances the player's stats through PlayerData.UpdateStats.
 * Looting adds an item only while the inventory holds fewer than PlayerData.InventoryMaxSize, then
 * writes its name to the loot journal.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GameController : MonoBehaviour
{
	public static GameController Instance;

	public Transform pltr;
	public PlayerData playerData;
	public LootJournal lootJournal;
	public DayNightSurvival daynight;

	public GameObject textSleeping;
	public Image faderBlack1, faderBlack2;
	public GameObject btnSleep;
	public GameObject joystick;

	public int scores;
	public int botCounter;
	public int playerXP;
	public List<ItemType> inventory = new List<ItemType> ();

	void Awake ()
	{
		// PlayerController.Death reads this static. The host sets it on the first frame, before
		// any FixedUpdate or Update runs.
		Instance = this;
	}

	/// <summary>
	/// PlayerData.UpdateStats works in fixed-step amounts, so it runs once per physics step.
	/// </summary>
	void FixedUpdate ()
	{
		playerData.UpdateStats ();
	}

	public void AddBotCounter ()
	{
		botCounter++;
	}

	public void PlayerXPAdd (int xp)
	{
		playerXP += xp;
	}

	/// <summary>
	/// A full inventory takes nothing more.
	/// </summary>
	public void LootTheItem (ItemType item)
	{
		if (inventory.Count < playerData.InventoryMaxSize) {
			inventory.Add (item);
			lootJournal.AddText (item.ToString (), false);
		}
	}

	public void HideJOY ()
	{
		joystick.SetActive (false);
	}

	public void ShowJOY ()
	{
		joystick.SetActive (true);
	}
}
