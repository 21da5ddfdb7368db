/*
 * Lets a die selector hold a die when it is clicked. On the local player's turn, a click takes the
 * selector's die and sends the selector's index to the other players. The held die is remembered
 * until it is cleared or the selector is re-enabled.
 */
using Assets.Scripts.multiplayer;
using Assets.Scripts.sounds;
using UnityEngine;

public class TakeDice : MonoBehaviour
{
    private Die keptDie;
    public int index;

    void Start()
    {
    }

    void OnEnable() {
        keptDie = null;
    }

    void OnMouseDown()
    {
        if (Game.Instance.isBurning() || !Game.Instance.isMyTurn()) {
            return;
        }
        take();
        // The index is cast to a byte, so only values from 0 to 255 survive the message.
        Game.Instance.sendMessageIfConnected(new TakeDiceMessage((byte)index));

        TutorialController.nextTutorialStep(3);
     
    }

    public bool isKept()
    {
        return keptDie != null;
    }

    public Die getKeptDie()
    {
        return keptDie;
    }

    public void take(Die die)
    {
        // A missing or still-rolling die is not held, and the selector stays visible.
        if (die == null || die.rolling) {
            return;
        }

        SoundManager.playEffect("invite2");

        die.save(this);
        keptDie = die;
        gameObject.SetActive(false);
    }

    public void take(){
        Die die = Game.Instance.getDieForSelector(gameObject);
        take(die);
    }

    internal void clearKeptDie() {
        keptDie = null;
    }
}
