using UnityEngine;
using UnityEngine.UI;

public class ScoresText : MonoBehaviour {
  private Text txt;
	// Use this for initialization
	void Awake () {
    txt = GetComponent<Text>();
	}
	
	// Update is called once per frame
	void Update () {
    // The text is refreshed every frame rather than only on score changes.
    this.UpdSc();
	}

  public void UpdSc() {
    txt.text = GameController.Instance.scores.ToString();
  }
}
