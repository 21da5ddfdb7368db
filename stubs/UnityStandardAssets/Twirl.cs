// Stands in for the standard assets' Twirl camera image effect; only its angle is kept.
using UnityEngine;

namespace UnityStandardAssets.ImageEffects
{
    public class Twirl : MonoBehaviour
    {
        public float angle;
    }
}
