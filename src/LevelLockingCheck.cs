/*
 * Locks or unlocks one level button by its ID. If the saved unlock count is at least ID, the lock
 * child is hidden and the button enabled. With a count of 3, IDs 1 to 3 are open.
 */
using UnityEngine;
using UnityEngine.UI;
public class LevelLockingCheck : MonoBehaviour {

	public int ID;

	void Start () {
	
		if(PrefsManager.GetLevelLocking()>=ID)
		{
			transform.GetChild (0).gameObject.SetActive (false);
			GetComponent<Button>().enabled = true;
		}
		else
		{
			transform.GetChild (0).gameObject.SetActive (true);

			GetComponent<Button>().enabled = false;
		}
	
	}

	

}
