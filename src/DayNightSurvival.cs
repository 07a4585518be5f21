using UnityEngine;

public class DayNightSurvival : MonoBehaviour
{
	/// <summary>
	/// The time of day as a fraction of a day, in [0, 1).
	/// </summary>
	public float timeOfDay;

	public void AddTime (float f)
	{
		timeOfDay = (timeOfDay + f) % 1f;
	}
}
