/*
 * Streams die poses during a throw. The sender calls prepareSending to mark the start time. Each
 * message it builds snapshots the unsaved dice with a time offset, and each write prefixes a
 * growing static ID. On the receiving side, readFromBuffer skips messages whose ID is below the
 * last one seen and sets the dispatch delay. dispatch collects messages until a final one arrives,
 * then merges all their poses and hands them to DiceSpawn.replay.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.IO;

namespace Assets.Scripts.multiplayer
{
	public class ThrowingDiceMessage : EventMessage
	{		
		private List<DicePosition> dicePositions = new List<DicePosition>();
		
		/// <summary>
		/// Send counter shared by all messages; it goes up on every write and nothing shown resets
		/// it.
		/// </summary>
		private static int lastIDSend = 0;
		
		private static int lastReceivedMessageID = 0;

		private bool finalUpdate;

		private float timeStamp;
		
		private static float sendStartTime;

		private static List<ThrowingDiceMessage> receivedEvents = new List<ThrowingDiceMessage>();
		/// <summary>
		/// Set by the parameterless constructor, which the factory and clone use, so
		/// prepareReceiving clears the poses of the most recent such instance.
		/// </summary>
		private static ThrowingDiceMessage receiverInstance;
		

		public ThrowingDiceMessage () : base(3)
		{
			receiverInstance = this;
		}
		
		public ThrowingDiceMessage (System.Collections.ArrayList dice, bool lastUpdate = false) : base(3)
		{
			this.finalUpdate = lastUpdate;
			// Offset from prepareSending: a start at 10.0 s and a snapshot at 10.4 s give 0.4.
			timeStamp = Time.time - sendStartTime;
			foreach (RollingDie die in dice) {
				// Saved dice are left out, so only dice still in play are sent.
				if (die.die.Saved) {
					continue;
				}
				dicePositions.Add(new DicePosition(die.die.transform.localPosition, die.die.transform.localRotation, die.index, timeStamp));
			}
		}

		public static void prepareSending()
		{
			sendStartTime = Time.time;
		}

		public static void prepareReceiving()
		{
			receivedEvents.Clear ();
			receiverInstance.dicePositions.Clear ();
			lastReceivedMessageID = 0;
		}

		public override GameMessage clone ()
		{
			return new ThrowingDiceMessage();
		}

		public override void dispatch ()
		{
			receivedEvents.Add (this);
			// The final message was added just above, so its own poses are merged along with the
			// earlier ones.
			if (this.finalUpdate) { 
				List<DicePosition> allPositions = new List<DicePosition>();
				foreach (ThrowingDiceMessage message in receivedEvents) {
					allPositions.AddRange(message.dicePositions);
				}
				receivedEvents.Clear();
				dicePositions.Clear ();
				if (allPositions.Count == 0)
					return;

				DiceSpawn.instance.replay (allPositions);				
			}
		}
		
		public override void fillTransferBuffer(BinaryWriter writer)
		{
			// The ID is taken at write time, so writing the same message twice sends two different
			// IDs.
			writer.Write(lastIDSend++);
			writer.Write(timeStamp);
			writer.Write(finalUpdate);
			writer.Write(dicePositions.Count);
			foreach (DicePosition e in dicePositions) {
				writeVector(writer, e.Position);
				writer.Write(e.GetID);
				writer.Write(e.Rotation.x);
				writer.Write(e.Rotation.y);
				writer.Write(e.Rotation.z);
				writer.Write(e.Rotation.w);
			}
		}


		public override void readFromBuffer(BinaryReader reader)
		{
			int messageID = reader.ReadInt32();
			// An older message returns here with no poses and with finalUpdate still false, so
			// dispatch only stores it and adds nothing to the replay.
			if (messageID < lastReceivedMessageID) {
				return;
			}
			
			lastReceivedMessageID = messageID;
			// This local shadows the field, and every pose in the packet gets this one time.
			float timeStamp = reader.ReadSingle();
			finalUpdate = reader.ReadBoolean();
			int size = reader.ReadInt32();
			for (int i = 0; i < size; i++) {
				Vector3 position = readVector(reader);
				byte diceID = reader.ReadByte();
				// Each die takes 29 bytes: a 12-byte position, a 1-byte ID and a 16-byte rotation
				// in x, y, z, w order, matching fillTransferBuffer.
				Quaternion rotation = new Quaternion(reader.ReadSingle(), reader.ReadSingle(), reader.ReadSingle(), reader.ReadSingle());
				dicePositions.Add(new DicePosition(position, rotation, diceID, timeStamp));
			}
			// Intermediate messages dispatch at once, while the final one waits its timestamp plus
			// 2 s; a final stamp of 1.5 gives a 3.5 s delay.
			if (!finalUpdate) {
				setDispatchDelay(0);
			} else {
				setDispatchDelay(timeStamp + 2);
			}
		}
	}
}
