/*
 * Network event with op code 5 whose payload is one die index byte; dispatch passes that index to
 * Game.putBackDice.
 */
using UnityEngine;
using System.IO;

namespace Assets.Scripts.multiplayer
{
	public class PutBackDiceMessage : EventMessage
	{
		private byte index;
		
		public PutBackDiceMessage () : base (5)
		{
		}
		
		public PutBackDiceMessage(byte index) : this()
		{
			this.index = index;
		}
		
		public override void dispatch ()
		{
			Game.Instance.putBackDice(index);
		}

		public override GameMessage clone ()
		{
			return new PutBackDiceMessage();
		}

		public override void fillTransferBuffer (BinaryWriter writer)
		{
			writer.Write(this.index);
		}

		public override void readFromBuffer (BinaryReader r)
		{
			index = r.ReadByte();
		}		
	}
}
