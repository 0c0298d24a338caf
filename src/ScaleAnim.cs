using UnityEngine;

/// <summary>
/// Has no behaviour; its Start method does nothing.
/// </summary>
public class ScaleAnim : MonoBehaviour {

	// Use this for initialization
	void Start () {

	
	}
	
	
	
}
