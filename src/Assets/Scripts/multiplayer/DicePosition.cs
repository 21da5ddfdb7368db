/*
 * Holds one recorded die pose from a network throw: position, rotation, die index and a time
 * offset from the start of sending. Replay reads the time and pose to interpolate, while update
 * simply snaps a die to the pose.
 */
using UnityEngine;

namespace Assets.Scripts.multiplayer
{
	public class DicePosition
	{
		private Vector3 position;
		private Quaternion rotation;
		private float timeSinceStart;
		private byte diceID;
		// Use this for initialization
		public DicePosition (Vector3 position, Quaternion rotation, byte id, float timeSinceStart)
		{
			this.position = position;
			this.rotation = rotation;
			this.diceID = id;
			this.timeSinceStart = timeSinceStart;
		}

		public float TimeSinceStart {
			get {
				return timeSinceStart;
			}
		}

		public Vector3 Position {
			get {
				return position;
			}
		}

		public Quaternion Rotation {
			get {
				return rotation;
			}
		}

		public byte GetID {
			get {
				return diceID;
			}
		}

		/// <summary>
		/// Copies the stored pose onto the die at once; the time argument plays no part, so there
		/// is no blending here.
		/// </summary>
		internal void update (float time, RollingDie die)
		{
			die.die.transform.position = position;
			die.die.transform.localRotation = rotation;
		}

		
	}
}
