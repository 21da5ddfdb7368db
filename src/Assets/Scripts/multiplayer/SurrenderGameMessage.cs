/*
 * Network event with op code 7 and no payload that ends the game when the opponent gives up.
 */
namespace Assets.Scripts.multiplayer
{
	internal class SurrenderGameMessage : EventMessage
	{
		public SurrenderGameMessage() : base(7)
		{
		}

		public override GameMessage clone ()
		{
			return this;
		}

		public override void dispatch ()
		{
			if (!ScoreUI.instance.allScoresCounted())
			{
				// The surrender notice appears only while some scores are still open.
				HUD.instance.setMessageText(LocaleManager.instance.getTranslation("Dein Gegner hat aufgegeben!"));
			}
			ScoreUI.instance.endGame();
		}
	}
}
