/// <summary>
/// The number goes to the Animator's State parameter.
/// </summary>
public enum BotState
{
	Idle,
	Walk,
	Run,
	Attack,
	Death
}
