using UnityEngine;

/// <summary>
/// Has no behaviour of its own; LevelSpawningManager instantiates these per level.
/// </summary>
public class LevelData : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
}
