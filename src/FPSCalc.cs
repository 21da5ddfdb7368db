/// <summary>
/// Frame rate the game asks for.
/// </summary>
public class FPSCalc
{
	public const int TARGET_FPS = 60;
}
