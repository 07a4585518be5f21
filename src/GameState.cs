/// <summary>
/// PLAY while the game runs; GAMEOVER once the player dies.
/// </summary>
public enum GameState
{
	PLAY,
	GAMEOVER
}
