/*
 * Each frame, sets isUnder when the object is below waterHeight.
 */
using UnityEngine;

public class UnderwaterCamera : MonoBehaviour
{
	public float waterHeight;
	public bool isUnder;

	void Update ()
	{
		isUnder = transform.position.y < waterHeight;
	}
}
