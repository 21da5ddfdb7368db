/*
 * Spins the main camera's twirl image effect once on demand. startAnimation resets the angle,
 * enables the effect and restarts the timer, and Update turns the angle until duration seconds
 * have passed, then disables the effect.
 */
using UnityStandardAssets.ImageEffects;
using UnityEngine;

public class TwirlAnimation : MonoBehaviour {

    private Twirl twirl;
    public float duration;


    private float timer;
    private float delta;

    public static void startAnimation() {
        Camera.main.GetComponent<TwirlAnimation>().start();
    }

    void Awake() {
        twirl = GetComponent<Twirl>();
        // Degrees per second for one full turn over duration, so duration 2 gives 180. It is
        // computed once, so later changes to duration have no effect, and duration must not be 0.
        delta = 360 / duration;
    }

    void Update() { // will run always

        timer += Time.deltaTime;

        // only animate on demand
        if (timer > 0) {
            twirl.angle += delta * Time.deltaTime;
        }

        if (timer >= duration) {
            twirl.enabled = false;
        }
    }

    internal void start() {
        initTwirl();
        twirl.enabled = true;
        timer = 0f;
    }

    private void initTwirl() {
        twirl.angle = 0f;
    }
}
