// Builds in code the scene that the Unity editor would hold, with every field set before the first
// frame; the example plays it, and the tests play it too.
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The scene keeps its objects in static lists on Host, so each new SurvivalScene first empties
/// them; without that, objects from an earlier test would go on playing.
/// </summary>
public class SurvivalScene
{
	public readonly GameController game;
	public readonly PlayerData player;
	public readonly Text scoresText, journalText;
	public readonly Sleeping bed;
	public readonly SpawnItems spawner;
	public readonly ShowHideUrls urls;
	public readonly LANRIDORFlurry flurry;
	public readonly BotController wolf, deer, fish;

	public SurvivalScene ()
	{
		Host.NewScene ();
		// Bots is static as well and NewScene does not touch it, so it is cleared here before the
		// three bots are listed again.
		BotSpawnPoint.Bots.Clear ();
		game = new GameObject ("GameController").AddComponent<GameController> ();
		game.daynight = new GameObject ("DayNight").AddComponent<DayNightSurvival> ();
		game.textSleeping = UI<Text> ("TextSleeping", false).gameObject;
		// Both faders start active but see-through: Image defaults to opaque white, so the
		// following line turns them black with alpha 0.
		game.faderBlack1 = UI<Image> ("FaderBlack1", true);
		game.faderBlack2 = UI<Image> ("FaderBlack2", true);
		game.faderBlack1.color = game.faderBlack2.color = new Color (0, 0, 0, 0);
		// The sleep button starts hidden; in the tests the bed shows it only while the player's
		// collider is inside.
		game.btnSleep = new GameObject ("BtnSleep");
		game.btnSleep.SetActive (false);
		game.joystick = new GameObject ("Joystick");
		scoresText = UI<Text> ("Scores", true);
		scoresText.gameObject.AddComponent<ScoresText> ();
		journalText = UI<Text> ("Journal", true);
		// LootJournal finds its Text in Awake with GetComponent, so the Text must already be on
		// this object, as UI<Text> puts it there.
		game.lootJournal = journalText.gameObject.AddComponent<LootJournal> ();
		flurry = new GameObject ("LANRIDORFlurry").AddComponent<LANRIDORFlurry> ();

		// The bars wake before the player's data, which fills them in its Awake.
		StatBar health = Bar ("BarHealth"), energy = Bar ("BarEnergy"), fulness = Bar ("BarFulness");
		StatBar oxygen = Bar ("BarOxygen"), water = Bar ("BarWater"), warm = Bar ("BarWarm");
		// The body sits at the origin; the tests pass its Collider to OnTriggerEnter as the
		// player's.
		var body = new GameObject ("Player") { tag = "Player" };
		body.AddComponent<Collider> ();
		body.AddComponent<PlayerController> ();
		player = body.AddComponent<PlayerData> ();
		player.healthMax = player.energyMax = player.fulnessMax = player.oxygenMax = player.waterMax = player.warmmax = 100;
		player.barHealth = health;
		player.barEnergy = energy;
		player.barFulness = fulness;
		player.barOxygen = oxygen;
		player.barWater = water;
		player.barWarm = warm;
		player.redEffectAnimator = new GameObject ("RedEffect").AddComponent<Animator> ();
		// The position is set before SetParent, which keeps world positions, so the camera stays
		// 1.6 above the body and follows it; with the body at y -5 the camera is at -3.4.
		var eyes = new GameObject ("Camera");
		eyes.transform.position = new Vector3 (0, 1.6f, 0);
		eyes.transform.SetParent (body.transform);
		player.underwaterCamera = eyes.AddComponent<UnderwaterCamera> ();
		game.pltr = body.transform;
		game.playerData = player;

		bed = new GameObject ("Bed").AddComponent<Sleeping> ();
		spawner = new GameObject ("MeatSpawner").AddComponent<SpawnItems> ();
		spawner.itemGO = new GameObject ("Meat");
		urls = new GameObject ("Urls").AddComponent<ShowHideUrls> ();
		urls.menu = new[] { new GameObject ("Menu") };
		urls.btn1 = new GameObject ("UrlButton1");
		urls.btn2 = new GameObject ("UrlButton2");
		urls.btn1.SetActive (false);
		urls.btn2.SetActive (false);

		// The wolf starts 8 units ahead of the player, the deer about 14.1 away, and the fish 3
		// below the player's height.
		wolf = Bot ("Wolf", new Vector3 (0, 0, 8), BotType.Animal, BotAggressiveness.Aggressive);
		deer = Bot ("Deer", new Vector3 (-10, 0, -10), BotType.Animal, BotAggressiveness.Peacefull);
		fish = Bot ("Fish", new Vector3 (30, -3, 30), BotType.Fish, BotAggressiveness.Aggressive);
	}

	/// <summary>
	/// Activeness is set before the component is added; Host sends Awake and the other messages
	/// only to components of active objects.
	/// </summary>
	static T UI<T> (string name, bool active) where T : Component
	{
		var go = new GameObject (name);
		go.SetActive (active);
		return go.AddComponent<T> ();
	}

	static StatBar Bar (string name)
	{
		var bar = new GameObject (name).AddComponent<StatBar> ();
		bar.BarIndicator = new GameObject (name + "Indicator");
		bar.BarIndicator.AddComponent<Image> ();
		return bar;
	}

	/// <summary>
	/// A bot as its prefab holds it: sounds, a Rigidbody, an animated model and an attacking place in
	/// front, both children; the spawn point lists it.
	/// </summary>
	static BotController Bot (string name, Vector3 at, BotType type, BotAggressiveness mood)
	{
		var go = new GameObject (name);
		go.transform.position = at;
		go.AddComponent<Rigidbody> ();
		var bot = go.AddComponent<BotController> ();
		bot.botType = type;
		bot.isAggressive = mood;
		bot.soundAttack = new AudioClip { name = name + "Attack" };
		bot.soundGetHit = new AudioClip { name = name + "GetHit" };
		bot.soundDeath = new AudioClip { name = name + "Death" };
		bot.animationObject = new GameObject (name + "Model");
		bot.animationObject.AddComponent<Animator> ();
		bot.animationObject.transform.SetParent (go.transform);
		bot.attackingPlace = new GameObject (name + "Mouth");
		// The mouth is placed one unit ahead of the bot before parenting, so it keeps that spot as
		// the bot moves and turns.
		bot.attackingPlace.transform.position = at + Vector3.forward;
		bot.attackingPlace.transform.SetParent (go.transform);
		// The skin stays hidden; a copy made by Instantiate is named with (Clone) and starts
		// active, which is how the kill test finds it.
		bot.bonusGameObject = new GameObject (name + "Skin");
		bot.bonusGameObject.SetActive (false);
		BotSpawnPoint.Bots.Add (go);
		return bot;
	}
}
