/*
 * Plays received die poses back on this die by interpolating between timed samples each frame.
 * prepareReplay must run before samples are added: it clears the list, turns physics off through
 * isKinematic and marks the die as played back. startReplay then enables Update, which walks
 * forward through the samples. When the last sample is reached the list is cleared, physics comes
 * back on and normal rolling is restored.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Assets.Scripts.multiplayer
{
	public class DicePositionReplay : MonoBehaviour
	{
		private float currentTime = 0;
		private List<DicePosition> dicePositions = new List<DicePosition>();
		private int index = 0;
		private Die_d6 die;
		private Rigidbody rigidBody;
		
		void Awake() {
			// Outside network play the component switches itself off, so Update never runs.
			if (!NetworkConnectionController.enabled) {
				enabled = false;
			}
			die = GetComponent<Die_d6>();
			rigidBody = GetComponent<Rigidbody>();
		}
		
		public void addReplayEvent(DicePosition positionEvent)
		{
			dicePositions.Add(positionEvent);
		}
		
		public void prepareReplay()
		{
			currentTime = 0;
			enabled = false;
			index = 0;
			dicePositions.Clear();
			rigidBody.isKinematic = true;
			die.setRollingViaPlayback(true);
		}
		
		public void startReplay()
		{
			enabled = true;
		}
		
		// Update is called once per frame
		void Update () {
			if (dicePositions.Count () == 0) {
				enabled = false;
				return;
			}

			// The scan resumes at the last used sample and stops at the first one later than
			// currentTime, or at the final one; it relies on samples being in time order.
			for (int i = index; i < dicePositions.Count; i++) {
				if (dicePositions[i].TimeSinceStart > currentTime || i == dicePositions.Count - 1) {
					// Max keeps the first sample from reading index -1; then last and next are the
					// same, delta is 0 and the die sits on that pose.
					DicePosition last = dicePositions[Mathf.Max (i-1, 0)]; 
					DicePosition next = dicePositions[i];
					
					double delta = (next.TimeSinceStart - last.TimeSinceStart);
					float factor = 0.0f;
					// On the final sample the clock is clamped to its time, so the factor becomes
					// 1 and the die ends exactly on the last pose.
					if (i == dicePositions.Count - 1) {
						currentTime = next.TimeSinceStart;
					}
					// With last at 0.2 s, next at 0.4 s and currentTime 0.3 s, the factor is 0.5
					// and the die is placed halfway; a near-zero gap leaves the factor at 0 rather
					// than dividing by it.
					if (delta > 0.0001) {
						factor = (float) ( (currentTime - last.TimeSinceStart) /delta );
					}
					transform.localPosition = Vector3.Lerp (last.Position, next.Position, factor);
					transform.localRotation = Quaternion.Slerp (last.Rotation, next.Rotation, factor);
					index = i;
					if (i ==  dicePositions.Count - 1) {
						dicePositions.Clear ();
						enabled = false;
						rigidBody.isKinematic = false;
						die.setRollingViaPlayback(false);
					}
					break;
				}
 			}
			currentTime += Time.deltaTime;
		}
	}
}
