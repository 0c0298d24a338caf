/*
 * Holds level-wide gameplay state. The static flags isAttackDone and isSniffed are set by the
 * public event callbacks, and other components poll them: PlayerController checks for the attack
 * and SecretBag checks for the sniff. Start caches the UI manager, the saved current level and the
 * player's starting position, which RespawnPlayer restores.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.Advertisements;
public class GameManager : MonoBehaviour
{
    
	UIManagerObject UIManager;
	public GameObject enemy;
	public GameObject destinationPath;
	public GameObject playerObject;
	/// <summary>
	/// Statics survive scene reloads, so enemyValue and the two flags are reset in Start.
	/// </summary>
	public static int enemyValue=-1;
	public static bool isAttackDone;
	public static bool isSniffed;
	public GameObject[] GamePlayDogs;
	public GameObject[] playerSpawnPoints;
	public GameObject[] thiefSpawnPoints;
	public GameObject fidget;
	int currentLevel;
	Vector3 playerPosition;
	GameObject dog;
	
	public GameObject lockOnBtn;
	public GameObject fidgetThrowBtn;
	public GameObject joyStickBtn;
	bool fidgetVal;
    IEnumerator Start()
	{
		enemyValue=-1;
		isAttackDone=false;
		isSniffed=false;
		UIManager = GameObject.FindGameObjectWithTag ("UIManager").GetComponent<UIManagerObject> ();
		currentLevel=PrefsManager.GetCurrentLevel();
		
         playerObject = GameObject.FindGameObjectWithTag ("Player");
		// The position is taken when Start runs, so RespawnPlayer returns the player to wherever
		// it was at that moment.
		playerPosition = playerObject.transform.position;
			
		
          
		yield return new WaitForSeconds (0.5f);
	}
	void DisableFidget()
	{
		playerObject.GetComponent<Animator> ().SetBool ("FidgetThrow", false);
	}
	/// <summary>
	/// Level 1 keeps the scene's own placement. Other levels use index currLevel-1, so level 2
	/// reads playerSpawnPoints[1].
	/// </summary>
	void SpawnPositionOfDog(int currLevel)
	{
		if (currLevel != 1) {
			playerObject.transform.position=playerSpawnPoints[currLevel-1].transform.position;
		}
	}
	/// <summary>
	/// There is no level 1 exception here: level 1 reads thiefSpawnPoints[0].
	/// </summary>
	void SetThiefPosition(int currLevel)
	{
		enemy.transform.position = thiefSpawnPoints [currLevel - 1].transform.position;
	}
   
	/// <summary>
	/// The flag stays true until the next Start resets it. PlayerController's attack loop ends the
	/// level once it sees the flag.
	/// </summary>
	public void OnAttackEvent () 
	{
		isAttackDone=true;


	}
	public void OnSniffEvent ()
    {
		isSniffed=true;

    }
	void ShowBarkTutorial()
	{
		UIManager.ShowBarkTutorial ();
	}
	public void OnBarkEvent ()
	{
		
	}
	void ShowAttackTutorial()
	{
		UIManager.ShowAttackTutorial ();
	}
	public void RespawnPlayer ()
	{
		playerObject.transform.position = playerPosition;
	}

	void IsAttackPerformed(){

	}

 }
