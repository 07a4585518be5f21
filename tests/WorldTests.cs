/*
 * Checks the scene's other parts with the bots inactive: the score text, a stat bar's fill,
 * sleeping, item respawn and the menu link buttons. Most tests play a frame first so that Awake
 * has run.
 */
using UnityEngine;
using Xunit;

public class WorldTests : SceneTest
{
	public WorldTests ()
	{
		Calm ();
	}

	[Fact]
	public void The_score_text_shows_the_scores ()
	{
		s.game.scores = 42;
		Play (0.02f);
		Assert.Equal ("42", s.scoresText.text);
	}

	[Fact]
	public void A_stat_bar_fills_current_over_max_clamped_and_ignores_a_zero_maximum ()
	{
		Play (0.02f);
		StatBar bar = p.barWater;
		// The zero maximum is ignored and 100 stays: 25 fills a quarter, 150 is clamped to 100 and
		// fills the bar, and −5 fills nothing.
		bar.SetMax (0);
		bar.SetCurrent (25);
		Assert.Equal (0.25f, bar.indicatorImage.fillAmount);
		bar.SetCurrent (150);
		Assert.Equal (100, bar.pcur);
		Assert.Equal (1, bar.indicatorImage.fillAmount);
		bar.SetCurrent (-5);
		Assert.Equal (0, bar.indicatorImage.fillAmount);
	}

	[Fact]
	public void Sleeping_fades_out_and_in_over_6_s_and_refills_once_at_the_first_black_frame ()
	{
		Play (0.02f);
		// A rock's collider brings no sleep button; the player's collider does, and leaving hides
		// it again.
		s.bed.gameObject.SendMessage ("OnTriggerEnter", new GameObject ("Rock").AddComponent<Collider> ());
		Assert.False (s.game.btnSleep.activeSelf);
		s.bed.gameObject.SendMessage ("OnTriggerEnter", PlayerCollider);
		Assert.True (s.game.btnSleep.activeSelf);
		s.bed.gameObject.SendMessage ("OnTriggerExit", PlayerCollider);
		Assert.False (s.game.btnSleep.activeSelf);
		p.healthCurrent = p.energyCurrent = 40;
		s.bed.Sleeeep ();
		Assert.False (s.game.joystick.activeSelf);
		// Halfway through, at 3 s, the screen is black, the day has moved to 0.3, and health and
		// energy are full.
		Play (3);
		Assert.Equal (1, s.game.faderBlack1.color.a);
		Assert.Equal (0.3f, s.game.daynight.timeOfDay, 3);
		Assert.Equal (new[] { 100f, 100f }, new[] { p.healthCurrent, p.energyCurrent });
		p.healthCurrent = 40;
		Play (3.1f);
		// Health set to 40 after the refill stays at 40, so the refill happens once.
		Assert.Equal (40, p.healthCurrent);
		Assert.Equal (0.3f, s.game.daynight.timeOfDay, 3);
		Assert.Equal (0, s.game.faderBlack2.color.a);
		Assert.True (s.game.joystick.activeSelf);
		Assert.False (s.game.textSleeping.activeSelf);
	}

	[Fact]
	public void A_taken_item_comes_back_after_the_respawn_time_unless_respawn_is_off ()
	{
		s.spawner.respawnTimerBase = 2;
		s.spawner.randomModifier = 1;
		Play (0.02f);
		s.spawner.SetActive (false);
		// With a 2 s base and modifier 1, the item comes back between 1.9 and 2.1 s the first
		// time, and between 1.9 and 3.1 s the second time.
		Play (1.9f);
		Assert.False (s.spawner.itemGO.activeSelf);
		Play (0.2f);
		Assert.True (s.spawner.itemGO.activeSelf);
		s.spawner.SetActive (false);
		Play (1.9f);
		Assert.False (s.spawner.itemGO.activeSelf);
		Play (1.2f);
		Assert.True (s.spawner.itemGO.activeSelf);
		s.spawner.doRespawn = false;
		s.spawner.SetActive (false);
		Play (5);
		Assert.False (s.spawner.itemGO.activeSelf);
	}

	[Fact]
	public void The_menu_link_buttons_show_while_a_menu_object_is_active ()
	{
		Play (0.02f);
		Assert.True (s.urls.btn1.activeSelf && s.urls.btn2.activeSelf);
		// Turning off the only menu object hides both buttons within one frame.
		s.urls.menu[0].SetActive (false);
		Play (0.02f);
		Assert.False (s.urls.btn1.activeSelf || s.urls.btn2.activeSelf);
	}
}
