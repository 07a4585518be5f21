/*
 * Each frame, shows both buttons while at least one object in menu is active and hides them
 * otherwise. SetActive is called only when a button's state must change.
 */
using UnityEngine;

public class ShowHideUrls : MonoBehaviour 
{
	public GameObject[] menu;
	public GameObject btn1;
	public GameObject btn2;

	bool anyMenuActive;
	void Update()
	{
		anyMenuActive = false;
		foreach(GameObject g in menu)
			if(g.activeSelf)
				anyMenuActive = true;
		if(anyMenuActive)
		{
			if(!btn1.activeSelf)
				btn1.SetActive(true);
			if(!btn2.activeSelf)
				btn2.SetActive(true);
		}
		else
		{
			if(btn1.activeSelf)
				btn1.SetActive(false);
			if(btn2.activeSelf)
				btn2.SetActive(false);
		}
	}
	
}
