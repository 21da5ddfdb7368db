/*
 * Network event with op code 4 whose payload is one die index byte; dispatch passes it to
 * Game.takeDice.
 */
using UnityEngine;
using System.IO;

namespace Assets.Scripts.multiplayer
{
	public class TakeDiceMessage : EventMessage
	{
		private byte index;

		public TakeDiceMessage() : base(4)
		{
		}

		public TakeDiceMessage(byte index) : base(4)
		{
			this.index = index;
		}
		
		public override void dispatch ()
		{
			Game.Instance.takeDice(index);
		}

		public override GameMessage clone ()
		{
			return new TakeDiceMessage ();
		}
		
		public override void fillTransferBuffer(BinaryWriter writer)
		{
			writer.Write(index);
		}

		public override void readFromBuffer (BinaryReader r)
		{
			index = r.ReadByte();
		}
	}
}
