/*
 * Network event with op code 1 that starts a remote roll. Its payload is the start position, the
 * force vector and an Int32 seed, 28 bytes in all (12 + 12 + 4). Dispatch passes these values to
 * DiceSpawn to roll the dice for network play.
 */
using UnityEngine;
using System.IO;

namespace Assets.Scripts.multiplayer
{
	public class RollStartMessage : EventMessage
	{
		private Vector3 start;
		private Vector3 force;
		private int seed;

		public RollStartMessage(Vector3 start, Vector3 force, int seed) : base (1)
		{
			this.start = start;
			this.force = force;
			this.seed = seed;
		}

		public RollStartMessage() : base(1)
		{
		}
		
		public override GameMessage clone ()
		{
			return new RollStartMessage();
		}
		
		public override void readFromBuffer(BinaryReader r)
		{
			// Reading a roll start resets the receive state of ThrowingDiceMessage, so that
			// samples from an earlier throw are dropped before the new throw's samples arrive.
			ThrowingDiceMessage.prepareReceiving();
			start = readVector(r);
			force = readVector(r);
			seed = r.ReadInt32();
		}
		
		public override void fillTransferBuffer(BinaryWriter writer)
		{
			writeVector(writer, start);
			writeVector(writer, force);
			writer.Write(seed);
		}
		
		public override void dispatch ()
		{
			DiceSpawn.instance.InitDiceRollNetwork(start, force, seed);
		}
	}
}
