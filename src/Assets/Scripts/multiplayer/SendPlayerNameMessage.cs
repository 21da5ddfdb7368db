/*
 * Network event with op code 8 whose payload is an Int32 player index followed by the name string;
 * dispatch sets that player's name in Game.
 */
using System;
using UnityEngine;
using System.IO;

namespace Assets.Scripts.multiplayer
{
	internal class SendPlayerNameMessage : EventMessage
	{
		private String playerName;
		private int index;

		public SendPlayerNameMessage() : base(8)
		{
		}

		public SendPlayerNameMessage(String playerName, int index) : base(8)
		{
			this.playerName = playerName;
			this.index = index;
		}

		public override GameMessage clone ()
		{
			return new SendPlayerNameMessage();
		}

		public override void dispatch ()
		{
			Game.Instance.setPlayerName(index, playerName);
		}

		/// <summary>
		/// The index is written before the name, and readFromBuffer reads them in that same order.
		/// </summary>
		public override void fillTransferBuffer (BinaryWriter writer)
		{
			writer.Write(index);
			writer.Write(playerName);
		}

		public override void readFromBuffer (BinaryReader r)
		{
			index = r.ReadInt32();
			playerName = r.ReadString();
		}
	}
}
