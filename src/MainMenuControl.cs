using UnityEngine;

/// <summary>
/// Starts games from the menu.
/// </summary>
public class MainMenuControl : MonoBehaviour
{
	/// <summary>
	/// Sets the network mode and loads the game scene.
	/// </summary>
	public static void NewGame (bool network)
	{
		NetworkConnectionController.enabled = network;
		Application.LoadLevel ("Game");
	}
}
