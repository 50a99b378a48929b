/// <summary>
/// The ad that the game asks AdManager for.
/// </summary>
public class AdConstants
{
	public enum States
	{
		OnRewarded
	}

	public static States currentState;
}
