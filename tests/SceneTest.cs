using UnityEngine;
using Xunit;

// The stand-in's scene is static, so the tests play one scene at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Each test gets a new scene, built as the example builds it, and plays it at 50 frames a second.
/// </summary>
public abstract class SceneTest
{
	protected readonly SurvivalScene s = new SurvivalScene ();
	protected PlayerData p => s.player;
	protected Collider PlayerCollider => s.game.pltr.GetComponent<Collider> ();

	protected void Play (float seconds)
	{
		for (int i = 0; i < (int)(seconds * 50 + 0.5f); i++)
			Host.PlayFrame (0.02f);
	}

	/// <summary>Takes the bots out of play, for tests of the player alone.</summary>
	protected void Calm ()
	{
		foreach (var bot in new[] { s.wolf, s.deer, s.fish })
			bot.gameObject.SetActive (false);
	}

	protected static float Yaw (Component c) => c.transform.rotation.eulerAngles.y;
}
