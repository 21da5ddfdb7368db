/*
 * Network event with op code 6 whose payload is one emote name as a length-prefixed string;
 * dispatch hands the name to the HUD's EmoteReceiver for display.
 */
using UnityEngine;
using System.IO;

namespace Assets.Scripts.multiplayer
{
	internal class EmoteMessage : EventMessage
	{
		private string emoteName;

		public EmoteMessage() : base (6)
		{
		}
		
		public EmoteMessage(string emoteName) : base(6)
		{
			this.emoteName = emoteName;
		}

		public override void dispatch ()
		{
			HUD.instance.GetComponent<EmoteReceiver>().displayEmote(emoteName);
		}

		public override void fillTransferBuffer (BinaryWriter writer)
		{
			writer.Write(emoteName);
		}

		/// <summary>
		/// Gives the factory an empty instance to fill through readFromBuffer.
		/// </summary>
		public override GameMessage clone ()
		{
			return new EmoteMessage();
		}

		public override void readFromBuffer (BinaryReader r)
		{
			emoteName = r.ReadString();
		}
		
	}
}
