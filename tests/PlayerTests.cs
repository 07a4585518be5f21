/*
 * Checks the player's stats with the bots inactive: the drain and regain at each physics step,
 * oxygen under water, health lost to empty stats, game over, clamping, warnings, stat changes and
 * the inventory limit. The constructor plays one frame, so Awake has run before any test changes a
 * field.
 */
using UnityEngine;
using Xunit;

public class PlayerTests : SceneTest
{
	public PlayerTests ()
	{
		Calm ();
		Play (0.02f);
	}

	[Fact]
	public void Each_physics_step_regains_energy_drains_the_rest_and_the_bars_show_it ()
	{
		// Over 1 s, or 50 fixed steps, energy gains 0.04 a step, going from 50 to 52; fulness and
		// water each lose 0.00408 a step, and warmth loses 0.0051. Water drains even with no bar
		// attached.
		p.energyCurrent = 50;
		p.barWater = null;
		Play (1);
		Assert.Equal (52, p.energyCurrent, 3);
		Assert.Equal (99.796f, p.fulnessCurrent, 3);
		Assert.Equal (99.796f, p.waterCurrent, 3);
		Assert.Equal (99.745f, p.warmcurrent, 3);
		Assert.Equal (100, p.oxygenCurrent);
		Assert.Equal (52, p.barEnergy.pcur);
		// 99.745 shows as 99, so the bar drops the fraction rather than rounding it.
		Assert.Equal (99, p.barWarm.pcur);
	}

	[Fact]
	public void Oxygen_drains_only_under_water_and_refills_above_it ()
	{
		// At y -5 the camera is at -3.4, below waterHeight 0, and 50 steps take 2.94 oxygen; back
		// at the origin, 0.5 s refills it.
		s.game.pltr.position = new Vector3 (0, -5, 0);
		Play (1);
		Assert.Equal (97.06f, p.oxygenCurrent, 3);
		s.game.pltr.position = new Vector3 ();
		Play (0.5f);
		Assert.Equal (100, p.oxygenCurrent);
	}

	[Fact]
	public void An_empty_stat_costs_health_and_health_0_ends_the_game ()
	{
		p.waterCurrent = 0;
		Play (1);
		// With water at 0, each step takes 0.004 health.
		Assert.Equal (99.8f, p.healthCurrent, 3);
		Assert.Contains ("AnimateRed", p.redEffectAnimator.triggers);
		p.healthCurrent = 0;
		Play (0.02f);
		Assert.False (s.game.pltr.GetComponent<PlayerController> ().isActive);
		Assert.Equal (GameState.GAMEOVER, p.gameState);
	}

	[Fact]
	public void Outside_PLAY_nothing_drains_yet_the_stats_are_clamped ()
	{
		p.gameState = GameState.GAMEOVER;
		// Nothing drains, yet energy 150 is brought down to its maximum of 100.
		p.fulnessCurrent = 50;
		p.energyCurrent = 150;
		Play (1);
		Assert.Equal (50, p.fulnessCurrent);
		Assert.Equal (100, p.energyCurrent);
	}

	[Fact]
	public void Hunger_and_cold_messages_come_when_their_timers_run_out ()
	{
		p.fulnessCurrent = p.warmcurrent = 10;
		p.hungryTimer = p.warmTimer = 1;
		// With timers of 1 s, nothing shows at 0.9 s and both warnings show by 1.1 s, hunger
		// first.
		Play (0.9f);
		Assert.Equal ("", s.journalText.text);
		Play (0.2f);
		Assert.Equal ("<color=red>I am hungry</color>\n<color=red>I am freezy</color>\n", s.journalText.text);
	}

	[Fact]
	public void ChangeStats_changes_each_stat_and_flashes_its_sign ()
	{
		p.healthCurrent = p.energyCurrent = p.fulnessCurrent = p.oxygenCurrent = p.waterCurrent = 50;
		p.ChangeStats (10, 5, 20, 30, 40);
		Assert.Equal (new[] { 60f, 55f, 70f, 80f, 90f }, new[] { p.healthCurrent, p.energyCurrent, p.fulnessCurrent, p.oxygenCurrent, p.waterCurrent });
		Assert.Equal (60, p.barHealth.pcur);
		p.ChangeHealth (0);
		// A change of 0 counts as a gain and flashes green; a loss flashes red.
		Assert.Equal (new[] { "AnimateGreen" }, p.redEffectAnimator.triggers);
		p.ChangeHealth (-5);
		Assert.Equal ("AnimateRed", p.redEffectAnimator.triggers[1]);
	}

	[Fact]
	public void Draining_fulness_warmth_oxygen_or_water_below_zero_takes_the_amount_from_health ()
	{
		p.fulnessCurrent = p.warmcurrent = p.oxygenCurrent = p.waterCurrent = 1;
		p.ChangeFulness (-5);
		p.ChangeWarm (-5);
		p.ChangeOxygen (-5);
		p.ChangeWater (-5);
		// Each drain of 5 from 1 costs health the whole 5, not the shortfall of 4: 100 − 4 × 5 =
		// 80.
		Assert.Equal (80, p.healthCurrent);
	}

	[Fact]
	public void ChangeMaxStats_raises_the_maximums_and_their_bars_not_the_current_values ()
	{
		p.ChangeMaxStats (50, 20, 10, 1);
		Assert.Equal (new[] { 150f, 120f, 110f, 4f }, new[] { p.healthMax, p.energyMax, p.warmmax, p.WarmResistance });
		Assert.Equal (new[] { 150, 120, 110 }, new[] { p.barHealth.pmax, p.barEnergy.pmax, p.barWarm.pmax });
		Assert.Equal (100, p.healthCurrent);
	}

	[Fact]
	public void The_inventory_takes_no_more_than_InventoryMaxSize ()
	{
		p.InventoryMaxSize = 1;
		s.game.LootTheItem (ItemType.FriedMeat);
		s.game.LootTheItem (ItemType.FriedMeat);
		Assert.Single (s.game.inventory);
		// The refused second item stays out of the journal as well.
		Assert.Equal ("FriedMeat\n", s.journalText.text);
	}
}
