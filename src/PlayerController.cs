using UnityEngine;

public class PlayerController : MonoBehaviour
{
	public bool isActive = true;

	/// <summary>
	/// Ends the play: the stats stop draining and the bots stop.
	/// </summary>
	public void Death ()
	{
		isActive = false;
		GameController.Instance.playerData.gameState = GameState.GAMEOVER;
	}
}
