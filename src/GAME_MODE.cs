/// <summary>
/// Game modes by their meaning.
/// </summary>
public static class GAME_MODE
{
	// Power-ups spawn and show only in this mode.
	public const int SINGLE_PLAYER = Game.GAME_MODE_PLUS;
}
