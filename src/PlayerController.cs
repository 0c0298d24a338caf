/*
 * Controls the dog's win condition. Half a second after start it caches managers and turns on the
 * arrow for the level. Entering the enemy's trigger starts a loop that waits for
 * GameManager.isAttackDone. The enemy is then stopped, the police man shown, the enemy's animator
 * frozen, and the level complete screen shown five seconds later.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.Advertisements;

public class PlayerController : MonoBehaviour 
{
	public GameObject policeMan;
	GameManager GManager;
	UIManagerObject UIMANAGER;
	bool isPlayerAttacked;
	GameObject activeDogObject;
	GameObject player;
	GameObject enemy;
	
	// Use this for initialization
	IEnumerator Start () 
	{
		// The lookups run half a second after start, so these fields stay null until then.
		yield return new WaitForSeconds(0.5f);
		GManager = GameObject.FindGameObjectWithTag ("Manager").GetComponent<GameManager> ();
		UIMANAGER = GameObject.FindGameObjectWithTag ("UIManager").GetComponent<UIManagerObject>();
		activeDogObject = GameObject.FindGameObjectWithTag ("Dog");
		player = GameObject.FindGameObjectWithTag ("Player");
		ArrowHandler();
	}
	void ArrowHandler(){
		// Levels 3, 5 and 6 use the proof arrow first and hide the main arrow. SecretBag switches
		// back once the secret bag is sniffed.
		if (PrefsManager.GetCurrentLevel () == 3 || PrefsManager.GetCurrentLevel () == 5 || PrefsManager.GetCurrentLevel () == 6) {

			GameObject.FindGameObjectWithTag ("ProofArrow").GetComponent<ArrowPointer> ().isInvestigatedLevel = true;
			GameObject.FindGameObjectWithTag ("ProofArrow").transform.GetChild(0).gameObject.SetActive(true);
			 GameObject.FindGameObjectWithTag ("Arrow").transform.GetChild(0).gameObject.SetActive(false);

		} else {
			GameObject.FindGameObjectWithTag ("Arrow").transform.GetChild(0).gameObject.SetActive(true);
		}
	}
	/// <summary>
	/// Polls every 0.1 seconds. Setting isPlayerAttacked to false inside the branch is what ends
	/// the while loop.
	/// </summary>
	IEnumerator AttackRoutine()
	{
		while (isPlayerAttacked)
		{
						
			if (GameManager.isAttackDone) 
			{
				isPlayerAttacked = false;
				policeMan.SetActive(true);
				enemy.GetComponent<UnityEngine.AI.NavMeshAgent>().enabled= false;
				// The animator is frozen one second later and the level completes five seconds
				// later, both through Invoke by method name.
				Invoke("IsAnimatorDisabled",1);
				SoundManager.Instance.PlayOneShotSounds(SoundManager.Instance.attack);
				Invoke("LevelCompleted",5f);
				StopCoroutine(AttackRoutine());
			}
			yield return new WaitForSeconds(0.1f);
		}
	}
	void IsAnimatorDisabled()
	{
		enemy.transform.GetChild(0).gameObject.GetComponent<Animator>().enabled = false;
		
	}
	void LevelCompleted()
	{
		UIMANAGER.ShowLevelComplete();

	}


	void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "Enemy") 
		{
			isPlayerAttacked = true;	
			// Each entry by an enemy replaces the stored enemy and starts another polling loop.
			enemy = other.gameObject;
			StartCoroutine(AttackRoutine());

		}

	}
}
