/*
 * Power-up pickup in the dice scene. spawn activates an inactive power-up at a random spot. A die
 * hitting it hard enough collects it: the pickup hides, gains a charge, shows its sprite, applies
 * its type's effect, registers with Game and plays its effects. Charges are used up later through
 * consumedCharge, for example when DOUBLE_SCORE doubles a score. When charges reach zero and
 * removeOnZeroCharges is set, the pickup is taken out of the inventory.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class PowerUpController : MonoBehaviour, IPowerUp
{
	public const int ADD_DICE = 0;
	public const int DOUBLE_SCORE = 1;
	public const int CLEAR_SCORE = 2;
	public const int COLLECT_COIN = 3;
	public GameObject playOnCollect;
	public GameObject playOnCollect2;
	public GameObject sprite;
	public GameObject nextPowerUp;
	public Text text;
	public bool moveSpriteToTrigger;
	
	
	public int type;
	
	public bool removeOnZeroCharges;
	
	public int charges = 0;
	
	
	private Animator animator;

	public static void spawn(GameObject startPowerUp)
	{
		if (startPowerUp && !startPowerUp.activeSelf)
		{
			startPowerUp.SetActive(true);
			// Height is kept, x lands in [-55, 55] and z lands in [-17, 53].
			startPowerUp.transform.position = new Vector3(-55 + UnityEngine.Random.value*110, startPowerUp.transform.position.y, -17 + UnityEngine.Random.value * 70);
		}		
	}


	void Awake () {
		if (sprite)
		{
			sprite.SetActive(false);
		}
		if (playOnCollect)
		{
			animator = playOnCollect.GetComponent<Animator>();
		}
		
	}
	
	void OnCollisionEnter(Collision collision){
		// Only objects whose name starts with "d6" count, and only at a relative speed above 2.
		if (collision.relativeVelocity.magnitude > 2 && collision.gameObject.name.StartsWith("d6"))
		{
			this.powerUpCollected();
		}
	}
	
	void modifyCharge(int delta)
	{
		charges += delta;
		// removeFromInventory itself returns early while charges stay positive, so the sprite and
		// the next power-up are hidden only at zero or below.
		if (charges == 0 && removeOnZeroCharges)
		{
			this.removeFromInventory();
		}
		// Only CLEAR_SCORE shows its count, as in "X (2)".
		if (text != null && type == CLEAR_SCORE) {
			text.text = "X (" + charges + ")";
		}
	}
	
	void powerUpCollected(){
		Assets.Scripts.sounds.SoundManager.playEffect("invite");
		this.gameObject.SetActive(false);
		this.modifyCharge(1);
		
		if (sprite)
		{
			sprite.SetActive(true);
		}
		
		// ADD_DICE gains a charge and spends it at once, so the net count is zero; with
		// removeOnZeroCharges set it leaves the inventory immediately.
		if (type == PowerUpController.ADD_DICE) {
			Game.Instance.attempts--;
			consumedCharge();
		}
		if (type == COLLECT_COIN) {
			Game.Instance.addCoins(1);
		}
		
		Game.Instance.registerPowerUp(this);
		
		if (moveSpriteToTrigger)
		{
			// Only the screen centre and a depth of 30 are kept, so the effect appears 30 units in
			// front of the main camera at the centre of the screen.
			Vector3 coinPos = Camera.main.WorldToScreenPoint(this.transform.position);
			coinPos.z = 30;
			coinPos.x = Screen.width/2;
			coinPos.y = Screen.height/2;
			playOnCollect.transform.position = Camera.main.ScreenToWorldPoint(coinPos); 		
		}
		
		if (playOnCollect2) {
			playOnCollect2.SetActive(true);
		}
		if (playOnCollect) {
			playOnCollect.SetActive(true);
		}
		if (animator) {
			animator.Play("collect", 0, 0);
		}
	}
	
	public void applyPowerUptoScore(ScoreResult scoreResult)
	{
		if (this.type == PowerUpController.DOUBLE_SCORE)
		{
			// Both values are doubled, so 15 of a possible 30 becomes 30 of 60, and one charge is
			// spent.
			scoreResult.CurrentScore *= 2;
			scoreResult.MaxScore *= 2;
			this.consumedCharge();
		}
	}
	
	public void removeFromInventory()
	{
		// A power-up that still holds charges stays visible.
		if (this.charges > 0)
		{
			return;
		}
		
		if (sprite)
		{
			sprite.SetActive(false);
		}
		
		if (nextPowerUp)
		{
			nextPowerUp.SetActive(false);
		}
	}
	
	public void spawnNext()
	{
		if (nextPowerUp)
		{
			PowerUpController.spawn(nextPowerUp);
		}
	}
	
	public bool containsCharges()
	{
		return this.charges > 0;
	}
	
	public void consumedCharge()
	{
		this.modifyCharge(-1);
	}
	
	
	public int getPowerUpType()
	{
		return type;
	}
	
	
}
