/// <summary>
/// The kinds of loot; the tests get FriedMeat from a killed bot.
/// </summary>
public enum ItemType
{
	FriedMeat
}
