/*
 * Plays the built scene and checks what bots do: wander, attack, flee, die, leave at borders or at
 * a distance, and keep fish under water. Each test starts from a new scene, and Play advances
 * whole 0.02 s frames, so each timing below is a count of frames.
 */
using UnityEngine;
using Xunit;

public class BotTests : SceneTest
{
	[Fact]
	public void A_wandering_bot_rolls_its_state_turns_and_keeps_the_speed_last_set ()
	{
		Play (0.1f);
		// With distToFollow 0, the test sees only wandering; the 0.1 s before lets Awake run
		// first.
		s.deer.distToFollow = 0;
		Play (20);
		float yaw = Yaw (s.deer);
		Vector3 at = s.deer.transform.position;
		Play (0.1f);
		Assert.NotEqual (yaw, Yaw (s.deer));
		Assert.Contains ("State", s.deer.animationObject.GetComponent<Animator> ().parameters.Keys);
		Assert.True (Vector3.Distance (at, s.deer.transform.position) > 0.2f);
	}

	[Fact]
	public void An_aggressive_bot_reaches_the_player_and_bites_once_per_attackTime ()
	{
		var sound = s.wolf.GetComponent<AudioSource> ();
		// The wolf starts 8 units away; up to 250 frames, or 5 s, are played until its first
		// attack sound.
		for (int i = 0; i < 250 && sound.played.Count == 0; i++)
			Play (0.02f);
		Assert.True (s.wolf.currentDistance < s.wolf.distToAttack);
		Assert.Equal (BotState.Attack, s.wolf.state);
		Assert.Equal (s.wolf.soundAttack, sound.clip);
		Assert.Equal (98, p.healthCurrent);
		Assert.Equal (98, p.barHealth.pcur);
		Assert.Contains ("AnimateRed", p.redEffectAnimator.triggers);
		// Just short of attackTime after the bite, there is still one sound; 0.2 s later a second
		// bite brings health from 98 to 96.
		Play (s.wolf.attackTime - 0.1f);
		Assert.Single (sound.played);
		Play (0.2f);
		Assert.Equal (2, sound.played.Count);
		Assert.Equal (96, p.healthCurrent);
	}

	[Fact]
	public void A_peaceful_bot_turns_away_and_flees ()
	{
		Play (0.02f);
		float distance = s.deer.currentDistance;
		Play (1);
		Assert.True (s.deer.currentDistance > distance + 2);
	}

	[Fact]
	public void A_killed_bot_dies_once_scores_loots_reports_and_is_removed_after_1_5_s ()
	{
		// With isAnimation set and an Animation on the model, the deer's death plays Death through
		// Animation, which is checked at the end.
		s.deer.isAnimation = true;
		var clips = s.deer.animationObject.AddComponent<Animation> ();
		Play (0.1f);
		s.wolf.GetHit (100);
		Assert.Equal (0, s.wolf.healthCurrent);
		// 1.3 s after the kill the wolf is still found; after 0.3 s more, past 1.5 s, it has left
		// both the scene and the list.
		Play (1.3f);
		Assert.Equal (BotState.Death, s.wolf.state);
		Assert.Equal (10, s.game.scores);
		Assert.Equal (1, s.game.botCounter);
		Assert.Equal (10, s.game.playerXP);
		Assert.Equal (new[] { ItemType.FriedMeat }, s.game.inventory);
		Assert.Equal ("FriedMeat\n", s.journalText.text);
		Assert.Equal ("KillAnimal: Wolf", Assert.Single (s.flurry.events));
		Assert.NotNull (GameObject.Find ("WolfSkin(Clone)"));
		Assert.NotNull (GameObject.Find ("Wolf"));
		Play (0.3f);
		Assert.Null (GameObject.Find ("Wolf"));
		Assert.DoesNotContain (s.wolf.gameObject, BotSpawnPoint.Bots);
		s.deer.GetHit (100);
		Play (0.02f);
		Assert.Equal ("Death", clips.playing);
	}

	[Fact]
	public void A_border_turns_a_land_bot_and_removes_it_after_3_s_there_while_the_player_changes_nothing ()
	{
		s.deer.distToFollow = 0;
		s.deer.withoutAnimations = true;
		Play (0.1f);
		float yaw = Yaw (s.deer);
		s.deer.gameObject.SendMessage ("OnTriggerEnter", PlayerCollider);
		Assert.Equal (yaw, Yaw (s.deer));
		var border = new GameObject ("Border") { tag = "botBorder" }.AddComponent<Collider> ();
		s.deer.gameObject.SendMessage ("OnTriggerEnter", border);
		// Only the botBorder collider turns the deer: by 180 degrees, compared modulo 360 to two
		// decimal places; it is gone between 2.8 and 3.1 s.
		Assert.Equal ((yaw + 180) % 360, Yaw (s.deer), 2);
		Play (2.8f);
		Assert.NotNull (GameObject.Find ("Deer"));
		Play (0.3f);
		Assert.Null (GameObject.Find ("Deer"));
		Assert.DoesNotContain (s.deer.gameObject, BotSpawnPoint.Bots);
	}

	[Fact]
	public void A_bot_past_farDistance_and_a_sunk_land_bot_leave_the_scene_and_the_list ()
	{
		// farDistance 5 is below the deer's 14.1, and the wolf at y -3 is a sunk land bot, so only
		// the fish stays listed.
		s.deer.farDistance = 5;
		s.wolf.transform.position = new Vector3 (0, -3, 8);
		Play (0.1f);
		Assert.Null (GameObject.Find ("Deer"));
		Assert.Null (GameObject.Find ("Wolf"));
		Assert.Equal (new[] { s.fish.gameObject }, BotSpawnPoint.Bots);
	}

	[Fact]
	public void A_fish_is_pushed_toward_the_players_height_and_kept_at_or_below_the_surface ()
	{
		Play (1);
		// The fish starts at y -3 and rises toward the player's height of 0; placed at y 2, it is
		// at 0 one frame later.
		Assert.True (s.fish.transform.position.y > -3);
		s.fish.transform.position = new Vector3 (30, 2, 30);
		Play (0.02f);
		Assert.Equal (0, s.fish.transform.position.y);
	}
}
