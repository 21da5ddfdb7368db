/*
 * Base class for every network event. A subclass passes its op code to the constructor, writes its
 * payload in fillTransferBuffer and reads it back in readFromBuffer. getTransferBuffer puts the
 * op-code byte in front of that payload, and the factory strips it again on the receiving side.
 * Each message also carries a dispatch delay, 0.5 seconds unless setDispatchDelay changes it.
 */
using UnityEngine;
using System.IO;

namespace Assets.Scripts.multiplayer
{
	public abstract class EventMessage : GameMessage
	{
		private byte[] bytes;
		private float dispatchDelay = 0.5f;
		private byte opCode;
		
		public EventMessage(byte opCode)
		{
			this.opCode = opCode;
		}
		
		public abstract GameMessage clone();
		
		public void setDispatchDelay(float delay)
		{
			dispatchDelay = delay;
		}
		
		public float getDispatchDelay()
		{
			return dispatchDelay;
		}
		
		public virtual void dispatch()
		{
			Debug.Log ("message dispatched");
		}
		
		public byte getOpCode()
		{
			return opCode;
		}
		
		public virtual void readFromBuffer(BinaryReader reader)
		{
		}

		/// <summary>
		/// Builds the packet as one op-code byte followed by the payload; a TakeDiceMessage, for
		/// example, becomes two bytes, op code 4 then the die index.
		/// </summary>
		public byte[] getTransferBuffer()
		{
			MemoryStream fillStream = new MemoryStream();
			BinaryWriter writer = new BinaryWriter(fillStream);
			
			writer.Write(getOpCode());
			fillTransferBuffer (writer);
			
			writer.Flush();
			writer.Close();
			return fillStream.ToArray();
		}	

		public virtual void fillTransferBuffer(BinaryWriter writer)
		{
		}
		
		/// <summary>
		/// A vector takes three 4-byte floats, x, y then z, 12 bytes in all; readVector reads them
		/// in the same order.
		/// </summary>
		public static void writeVector(BinaryWriter outWriter, Vector3 vector)
		{
			outWriter.Write(vector.x);
			outWriter.Write(vector.y);
			outWriter.Write(vector.z);
		}
		
		public static Vector3 readVector(BinaryReader reader)
		{
			Vector3 vector = new Vector3();
			vector.x = reader.ReadSingle();
			vector.y = reader.ReadSingle();
			vector.z = reader.ReadSingle();
			return vector;
		}
	}
}
