/// <summary>
/// Whether a bot attacks the player or, as Peacefull, flees.
/// </summary>
public enum BotAggressiveness
{
	Aggressive,
	Peacefull
}
