using System.IO;

namespace Assets.Scripts.multiplayer
{
	/// <summary>
	/// A message between the players of an online match, sent as its op code byte and its data.
	/// </summary>
	public interface GameMessage
	{
		byte getOpCode ();

		// A fresh message of the same kind, to read received data into.
		GameMessage clone ();

		void readFromBuffer (BinaryReader reader);

		byte[] getTransferBuffer ();

		void dispatch ();

		// Seconds the next received message waits after this one is dispatched.
		float getDispatchDelay ();
	}
}
