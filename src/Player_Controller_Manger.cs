using UnityEngine;

/// <summary>
/// Swaps the player on foot for the vehicle, and takes the on-screen controls away when the player dies.
/// </summary>
public class Player_Controller_Manger : MonoBehaviour
{
	public static Player_Controller_Manger instance;
	public bool isDrivemood;
	public GameObject player;
	public GameObject vehicle;
	public GameObject controls;

	void Awake ()
	{
		instance = this;
	}

	public void ChangeToDrive ()
	{
		player.SetActive (false);
		vehicle.SetActive (true);
		isDrivemood = true;
	}

	public void DeadPlayer ()
	{
		controls.SetActive (false);
	}
}
