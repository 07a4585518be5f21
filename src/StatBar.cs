using UnityEngine;
using UnityEngine.UI;

public class StatBar : MonoBehaviour 
{

	public int pcur;
	public int pmax;
	public GameObject BarIndicator;
	public GameObject BarBack;

    public Color barColor = Color.white;

	float dx;

    public Image indicatorImage;

    void Awake () {
        indicatorImage = BarIndicator.GetComponent<Image>();
        indicatorImage.color = barColor;
    }

	/// <summary>
	/// The value is clamped to [0, pmax] before the fill ratio is taken. pmax stays 0 until SetMax
	/// receives a positive value.
	/// </summary>
	public void SetCurrent( int a){
		if(a<0){
			pcur = 0;
		}else if(a > pmax){
			pcur = pmax;
		}else{
			pcur = a;
		}
		dx = (((float)pcur / (float)pmax));
		if(dx > 1)
			dx = 1;
		else if(dx < 0)
			dx = 0;
	    indicatorImage.fillAmount = dx;
	}

	/// <summary>
	/// Zero or negative maximums are ignored, so an earlier maximum is kept.
	/// </summary>
	public void SetMax( int a){
		if (a > 0)
			pmax = a;
	}

	/// <summary>
	/// Fill is recomputed every frame from pcur and pmax, so direct writes to these fields still
	/// show.
	/// </summary>
	void Update(){
		dx = (((float)pcur / (float)pmax));
		if(dx > 1)
			dx = 1;
		else if(dx < 0)
			dx = 0;
	    indicatorImage.fillAmount = dx;
	}
}
