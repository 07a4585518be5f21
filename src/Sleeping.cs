/*
 * Offers a sleep button while the player is inside this trigger. Sleeeep starts a six-second timer
 * that fades both black images in and out. At the darkest point it advances the day-night time
 * once and refills health and energy. Awake takes all references from GameController.
 */
using UnityEngine;
using UnityEngine.UI;

public class Sleeping : MonoBehaviour {
    public DayNightSurvival daynight;
    public GameObject textSleeping;
    public Image faderBlack1, faderBlack2;

    public float timer;

    bool LocalFadeIn;
    float visibility;

    /// <summary>
    /// Inspector values are replaced with GameController's shared references.
    /// </summary>
    void Awake () {
        timer=0;
        daynight = GameController.Instance.daynight;
        textSleeping=GameController.Instance.textSleeping;
        faderBlack1 = GameController.Instance.faderBlack1;
        faderBlack2 = GameController.Instance.faderBlack2;
    }
	
	public void Sleeeep () {
        // The screen darkens between timer 5 and 4, stays black until 2, and clears by 1.
        timer = 6;
        textSleeping.SetActive(true);
        GameController.Instance.HideJOY();
        GameController.Instance.btnSleep.SetActive(false);
        LocalFadeIn = true;
    }

    void OnTriggerEnter (Collider col) {
        if(col.CompareTag("Player")) {
            GameController.Instance.btnSleep.SetActive(true);
        }
    }

    void OnTriggerExit (Collider col) {
        if(col.CompareTag("Player")) {
            GameController.Instance.btnSleep.SetActive(false);
        }
    }

    void Update () {
        if(timer>0) {
            timer -= Time.deltaTime;
            // The visibility follows |timer-3|-1 clamped to [0,1]. Example: timer 5 gives 1 (clear),
            // timer 3 gives 0 (fully black).
            visibility = Mathf.Abs(timer - 3) - 1;
            if(visibility>1) {
                visibility = 1;
            } else if(visibility<0) {
                visibility = 0;
                // LocalFadeIn makes the reward apply once per sleep: time advances by 0.3, and
                // health and energy are refilled.
                if(LocalFadeIn) {
                    daynight.AddTime(0.3f);
                    GameController.Instance.playerData.healthCurrent = GameController.Instance.playerData.healthMax;
                    GameController.Instance.playerData.energyCurrent = GameController.Instance.playerData.energyMax;
                    LocalFadeIn = false;
                }
            }
            faderBlack1.color = new Color(0,0,0,1-visibility);           
            faderBlack2.color = new Color(0,0,0,1-visibility);           
            if(timer <= 0) {
                timer = 0;
                GameController.Instance.ShowJOY();
                textSleeping.SetActive(false);
            }
        }
    }
}
