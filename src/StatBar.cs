/*
 * Shows pcur/pmax as the indicator image's fill, clamped to 0–1, for example 30/120 gives 0.25.
 * SetCurrent clamps its value to 0–pmax, and SetMax ignores values of 0 or below. Update
 * recomputes the fill every frame, so a new maximum shows without another SetCurrent.
 */
using UnityEngine;
using UnityEngine.UI;

public class StatBar : MonoBehaviour 
{

	public int pcur;
	public int pmax;
	public GameObject BarIndicator;
	public GameObject BarBack;

    public Color barColor = Color.white;

	float fill;

    public Image indicatorImage;

    void Awake () {
        indicatorImage = BarIndicator.GetComponent<Image>();
        indicatorImage.color = barColor;
    }

	public void SetCurrent( int value){
		if(value<0){
			pcur = 0;
		}else if(value > pmax){
			pcur = pmax;
		}else{
			pcur = value;
		}
		fill = (float)pcur / pmax;
		if(fill > 1)
			fill = 1;
		else if(fill < 0)
			fill = 0;
	    indicatorImage.fillAmount = fill;
	}

	public void SetMax( int value){
		if (value > 0)
			pmax = value;
	}

	void Update(){
		fill = (float)pcur / pmax;
		if(fill > 1)
			fill = 1;
		else if(fill < 0)
			fill = 0;
	    indicatorImage.fillAmount = fill;
	}
}
