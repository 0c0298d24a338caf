using UnityEngine;

/// <summary>
/// Coins paid for each level, reward[0] for level 1.
/// </summary>
public class LevelManger : MonoBehaviour
{
	public static LevelManger instance;
	public int[] reward;

	void Awake ()
	{
		instance = this;
	}
}
