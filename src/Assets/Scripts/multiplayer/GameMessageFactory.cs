/*
 * Turns received packets into message objects. The static constructor registers one prototype per
 * op code. fromBytes looks up the first byte, clones the matching prototype and lets it read the
 * remaining bytes. An unknown op code yields the shared NOP message instead.
 */
using System.Collections.Generic;
using UnityEngine;
using System.IO;


namespace Assets.Scripts.multiplayer
{
	/** Yatzy Game */
	public static class GameMessageFactory
	{
		static GameMessageFactory()
		{
			registerMessage(new EndTurnMessage());
			registerMessage(new RollStartMessage());
			registerMessage(new ThrowingDiceMessage());
			registerMessage(new TakeDiceMessage());
			registerMessage(new PutBackDiceMessage());
			registerMessage(new EmoteMessage());
			registerMessage(new SurrenderGameMessage());
			registerMessage(new SendPlayerNameMessage());
		}
		
		private static EventMessage NOP = new NOPMessage();
		
		
	    /// <summary>
	    /// Static field initializers run before the static constructor body, so this dictionary
	    /// exists when the registrations add to it.
	    /// </summary>
	    private static Dictionary<byte, GameMessage> registeredMessages = new Dictionary<byte, GameMessage>();
		
		/** register game messages. */
		private static void registerMessage(GameMessage message)
		{
			// Dictionary.Add throws on a key already present, so every registered message needs
			// its own op code.
			registeredMessages.Add(message.getOpCode(), message);
		}
		
		public static GameMessage fromBytes(byte[] data)
		{
			GameMessage message;
			registeredMessages.TryGetValue(data[0], out message);
			if (message == null) {
				Debug.Log ("unknown network message!");
				return NOP;
			}
			// Each packet is read into a fresh clone, so the registered prototype stays empty.
			message = message.clone();
			
			// The stream starts at offset 1 to skip the op-code byte; a one-byte packet gives an
			// empty stream.
			BinaryReader reader = new BinaryReader(new MemoryStream(data, 1, data.Length - 1));
			// read buffered data from the memory stream
			message.readFromBuffer(reader);
			reader.Close();
			return message;
		}
	}
}
