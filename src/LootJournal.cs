using UnityEngine;
using UnityEngine.UI;

public class LootJournal : MonoBehaviour
{
	Text _text;

	void Awake ()
	{
		_text = GetComponent<Text> ();
	}

	/// <summary>
	/// Adds a line, newest last; a warning is shown red.
	/// </summary>
	public void AddText (string text, bool warning)
	{
		_text.text += (warning ? "<color=red>" + text + "</color>" : text) + "\n";
	}
}
