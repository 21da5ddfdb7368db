/// <summary>
/// A collected power-up as Game sees it.
/// </summary>
public interface IPowerUp
{
	int getPowerUpType ();

	bool containsCharges ();

	void consumedCharge ();

	void applyPowerUptoScore (ScoreResult scoreResult);

	void removeFromInventory ();

	void spawnNext ();
}
