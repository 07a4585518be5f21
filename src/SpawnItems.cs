using UnityEngine;

public class SpawnItems : MonoBehaviour {
  // flag
  private bool itemTaken;

  // Public
  public GameObject itemGO;

  // lifeTime and Respawn
  private float _respawnTimer;
  public bool doRespawn = true;
  public float respawnTimerBase = 90f;
  public float randomModifier = 10f;

  // Use this for initialization
  void Awake () {
    _respawnTimer = respawnTimerBase;
  }
	
	// Update is called once per frame
	void Update () {

    // count respawn
    if (itemTaken && doRespawn)
      _respawnTimer -= Time.deltaTime;

    // respawn when the timer runs out
    if (doRespawn && _respawnTimer <= 0) {
      // Each respawn waits the base time plus a random extra in [0, randomModifier). Example: 90
      // to 100 s.
      _respawnTimer = respawnTimerBase + Random.Range(0f, randomModifier);
      // The timer counts down only while the item is taken, so with no pickup this just keeps it
      // active.
      SetActive(true);
    }
	}

  public void SetActive (bool on) {
    itemGO.SetActive(on);
    itemTaken = !on;
  }
}
