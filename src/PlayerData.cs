/*
 * Keeps the player's survival stats, each a current value with a maximum, clamps them and mirrors
 * them onto StatBar displays. UpdateStats is the periodic tick: it drains or refills energy,
 * fulness, warmth, oxygen and water by per-second rates scaled by Time.fixedDeltaTime, and passes
 * any stat pushed below zero to ChangeHealth. Each Update method clamps and redraws one stat, and
 * UpdateHealth calls the player controller's Death once health reaches 0 while time runs. The
 * Change methods apply one-off amounts through the same path. Awake must run first to fill the
 * stats and find the PlayerController.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PlayerData : MonoBehaviour {

  // Stored
  public UnderwaterCamera underwaterCamera;
  public Animator redEffectAnimator;
  public WeaponController wc;
  public int numberofweapon;
  public ItemType typeofitem;
  public int Score;
  /// <summary>
  /// Stats drain in UpdateStats only while this is PLAY.
  /// </summary>
  public GameState gameState;

  //Recipes
  public RecipeList recList;

  // Energy
  private float energyRegenStore;
  private float fulnessRegenStore;
  /// <summary>
  /// Seconds left until the next hunger message; UpdateFulness counts it down while fulness is low.
  /// </summary>
  public float hungryTimer;
  private float oxygenUnderRegenStore;
  private float oxygenOverRegenStore;
  private float waterRegenStore;

  // Limits
  public int InventorySize;

  public float warmmax;
  public float warmcurrent;
  public float _WarmRegenPerSecond;
  public float warmTimer;

  //Health
  public float healthMax;
  public float healthCurrent;
  //Energy
  public float energyMax;
  public float energyCurrent;
  //Fulness
  public float fulnessMax;
  public float fulnessCurrent;
  //Oxygen
  public float oxygenMax;
  public float oxygenCurrent;
  //Water
  public float waterMax;
  public float waterCurrent;

  //Stats
  public StatBar barHealth;
  public StatBar barEnergy;
  public StatBar barFulness;
  public StatBar barOxygen;
  public StatBar barWater;
  public StatBar barWarm;
  //STATS FOR WEAPON//
  public Text WeaponStats;

  public GameObject goBarOxygen;

  // Public
  //Spheres
  public bool useEnergy = true;
  public float energyRegenPerSecond = 2f;

  public bool useFulness = true;
  public float fulnessRegenPerSecond = -0.2f;
  public float hungryModifier = 0.3f;
  public string hungryText = "I am hungry";
  public float hungryTime = 20f;

  public bool useOxygen = true;
  public float oxygenUnderRegenPerSecond = -3f;
  public float oxygenOverRegenPerSecond = 11f;

  public bool useWater = true;
  public float waterRegenPerSecond = -0.2f;
  //Другое
  public int InventoryMaxSize = 15;

  //Things
  public List<int> counterKilled;
  public List<int> counterGathered;

  public bool useWarm = true;
  public float WarmResistance = 3;
  public float warmModifier = 0.2f;
  public string warmText = "I am freezy";
  public float warmTime = 20f;

  private PlayerController playerController;

  /// <summary>
  /// Per-tick step, cached on first use: energyRegenPerSecond 2 with a fixed step of 0.02 gives
  /// 0.04 per UpdateStats call. Once the cache is non-zero, a later change to the rate is not
  /// picked up.
  /// </summary>
  private float energyRegenModifier {
    get {
      if (energyRegenStore == 0)
        energyRegenStore = energyRegenPerSecond * Time.fixedDeltaTime;
      return energyRegenStore;
    }
  }

  private float fulnessRegenModifier {
    get {
      if (fulnessRegenStore == 0)
        fulnessRegenStore = fulnessRegenPerSecond * Time.fixedDeltaTime;
      return fulnessRegenStore;
    }
  }

  private float oxygenUnderRegenModifier {
    get {
      if (oxygenUnderRegenStore == 0)
        oxygenUnderRegenStore = oxygenUnderRegenPerSecond * Time.fixedDeltaTime;
      return oxygenUnderRegenStore;
    }
  }

  private float oxygenOverRegenModifier {
    get {
      if (oxygenOverRegenStore == 0)
        oxygenOverRegenStore = oxygenOverRegenPerSecond * Time.fixedDeltaTime;
      return oxygenOverRegenStore;
    }
  }

  private float waterRegenModifier {
    get {
      if (waterRegenStore == 0)
        waterRegenStore = waterRegenPerSecond * Time.fixedDeltaTime;
      return waterRegenStore;
    }
  }


  /// <summary>
  /// Recomputed on every read and copied into _WarmRegenPerSecond, so WarmResistance changes from
  /// ChangeMaxStats apply at once. Example: resistance 3 gives -30/120 = -0.25 per second, and
  /// resistance 5 gives -0.15.
  /// </summary>
  public float WarmRegenPerSecond {
    get {
      _WarmRegenPerSecond = -30 / (WarmResistance * 40);
      return _WarmRegenPerSecond;
    }
  }

  private float WarmRegenModifier {
    get {
      return WarmRegenPerSecond * Time.fixedDeltaTime;
    }
  }


  void Awake() {
    // Every stat starts full; barWater is the only bar checked for null.
    healthCurrent = healthMax;
    energyCurrent = energyMax;
    fulnessCurrent = fulnessMax;
    oxygenCurrent = oxygenMax;
    waterCurrent = waterMax;
    warmcurrent = warmmax;

    //bars
    barHealth.SetMax((int)healthMax);
    barHealth.SetCurrent((int)healthCurrent);

    barEnergy.SetMax((int)energyMax);
    barEnergy.SetCurrent((int)energyCurrent);

    barFulness.SetMax((int)fulnessMax);
    barFulness.SetCurrent((int)fulnessCurrent);

    barOxygen.SetMax((int)oxygenMax);
    barOxygen.SetCurrent((int)oxygenCurrent);
    barWarm.SetMax((int)warmmax);
    barWarm.SetCurrent((int)warmcurrent);

    if (barWater != null) {
      barWater.SetMax((int)waterMax);
      barWater.SetCurrent((int)waterCurrent);
    }

    // UpdateHealth relies on this reference to end the game.
    playerController = FindObjectOfType<PlayerController>();
  }

  public void UpdateStats() {
    UpdateHealth();

    // Outside PLAY, the stats are only clamped and redrawn.
    if (gameState == GameState.PLAY) {
      if (useEnergy)
        energyCurrent += energyRegenModifier;

      if (useFulness) {
        fulnessCurrent += fulnessRegenModifier;

        // The shortfall below zero is dealt as damage, then UpdateFulness clamps the stat back to
        // 0. An empty stat therefore costs health at its drain rate: fulness at -0.2 per second
        // removes about 0.2 health per second.
        if (fulnessCurrent < 0)
          ChangeHealth(fulnessCurrent);
      }
      if (useWarm) {
        warmcurrent += WarmRegenModifier;

        if (warmcurrent < 0)
          ChangeHealth(warmcurrent);
      }
      if (useOxygen) {
        // With the default rates, oxygen drains by 3 per second under water and refills by 11
        // above it.
        if (underwaterCamera.isUnder)
          oxygenCurrent += oxygenUnderRegenModifier;
        else
          oxygenCurrent += oxygenOverRegenModifier;
        if (oxygenCurrent < 0)
          ChangeHealth(oxygenCurrent);
      } 
      if (useWater) {
        waterCurrent += waterRegenModifier;

        if (waterCurrent < 0)
          ChangeHealth(waterCurrent);
      }
    }
    UpdateEnergy();
    UpdateFulness();
    UpdateOxygen();
    UpdateWater();
    UpdateWarm();
  }

  public void UpdateHealth() {
    healthCurrent = Mathf.Clamp(healthCurrent, 0, healthMax);
    barHealth.SetCurrent((int)healthCurrent);

    //EndOFGame
    if (healthCurrent <= 0 && Time.timeScale > 0.0f && playerController.isActive) {
      playerController.Death();
    }
  }

  public void UpdateEnergy() {
    energyCurrent = Mathf.Clamp(energyCurrent, 0, energyMax);
    barEnergy.SetCurrent((int)energyCurrent);
  }

  public void UpdateFulness() {
    fulnessCurrent = Mathf.Clamp(fulnessCurrent, 0, fulnessMax);

    // Example: with hungryModifier 0.3 and fulnessMax 100, the message repeats every hungryTime
    // seconds of ticks while fulness is under 30. The first one comes when the stored timer runs
    // out.
    if (fulnessCurrent < (hungryModifier * fulnessMax)) {
      hungryTimer -= Time.fixedDeltaTime;

      if (hungryTimer <= 0) {
        GameController.Instance.lootJournal.AddText(hungryText, true);
        hungryTimer = hungryTime;
      }
    }

    barFulness.SetCurrent((int)fulnessCurrent);
  }

  public void UpdateWarm() {
    warmcurrent = Mathf.Clamp(warmcurrent, 0, warmmax);

    // Same scheme as hunger, using warmModifier, warmTimer and warmTime.
    if (warmcurrent < (warmModifier * warmmax)) {
      warmTimer -= Time.fixedDeltaTime;

      if (warmTimer <= 0) {
        GameController.Instance.lootJournal.AddText(warmText, true);
        warmTimer = warmTime;
      }
    }

    barWarm.SetCurrent((int)warmcurrent);
  }

  public void UpdateOxygen() {
    oxygenCurrent = Mathf.Clamp(oxygenCurrent, 0, oxygenMax);
    barOxygen.SetCurrent((int)oxygenCurrent);
  }

  public void UpdateWater() {
    waterCurrent = Mathf.Clamp(waterCurrent, 0, waterMax);
    if (barWater != null)
      barWater.SetCurrent((int)waterCurrent);
  }

  /// <summary>
  /// A negative amount shows red and a positive one green; zero changes health without either
  /// effect.
  /// </summary>
  public void ChangeHealth(float amount) {
    if (amount < 0)
      redEffectAnimator.SetTrigger("AnimateRed");

    if (amount > 0)
      redEffectAnimator.SetTrigger("AnimateGreen");

    healthCurrent += amount;
    UpdateHealth();
  }

  public void ChangeEnergy(float amount) {
    if (useEnergy) {
      energyCurrent += amount;
      UpdateEnergy();
    }
  }

  public void ChangeFulness(float amount) {
    if (useFulness) {
      fulnessCurrent += amount;

      // Here the whole amount becomes damage, not only the shortfall: fulness 1 changed by -5 ends
      // at -4 and costs 5 health, then is clamped to 0.
      if (fulnessCurrent < 0 && amount < 0)
        ChangeHealth(amount);

      UpdateFulness();
    }
  }

  public void ChangeWarm(float amount) {
    if (useWarm) {
      warmcurrent += amount;

      if (warmcurrent < 0 && amount < 0)
        ChangeHealth(amount);

      UpdateWarm();
    }
  }

  public void ChangeOxygen(float amount) {
    if (useOxygen) {
      oxygenCurrent += amount;

      if (oxygenCurrent < 0 && amount < 0)
        ChangeHealth(amount);

      UpdateOxygen();
    }
  }

  public void ChangeWater(float amount) {
    if (useWater) {
      waterCurrent += amount;

      if (waterCurrent < 0 && amount < 0)
        ChangeHealth(amount);

      UpdateWater();
    }
  }

  /// <summary>
  /// Applies the five deltas in this order, each through its own Change method and its on/off
  /// switch.
  /// </summary>
  public void ChangeStats(float health, float energy, float fulness, float oxygen, float water) {
    ChangeHealth(health);
    ChangeEnergy(energy);
    ChangeFulness(fulness);
    ChangeOxygen(oxygen);
    ChangeWater(water);
  }


  /// <summary>
  /// Only maximums change, and the bars take them; current values are not raised.
  /// </summary>
  public void ChangeMaxStats(float health, float energy, float warm, float warmCoaf) {
    // A lowered maximum clamps the current value on the next Update call for that stat, and
    // StatBar.SetMax ignores results of 0 or below.
    healthMax = healthMax + health;
    energyMax = energyMax + energy;
    warmmax = warmmax + warm;
    WarmResistance = WarmResistance + warmCoaf;
    barHealth.SetMax((int)healthMax);
    barEnergy.SetMax((int)energyMax);
    barWarm.SetMax((int)warmmax);
  }

}
