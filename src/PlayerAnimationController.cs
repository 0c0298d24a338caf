using UnityEngine;

public class PlayerAnimationController : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
	{
	
	}

	// Update is called once per frame
	void Update () 
	{
	
	}

	public void PlayAnimation(int animValue)
	{
		// Drives the Animator through a single integer parameter named param.
		GetComponent<Animator> ().SetInteger ("param",animValue);
	}
}
