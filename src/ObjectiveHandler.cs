using UnityEngine;

/// <summary>
/// Counts the enemies killed; once the level's enemies are all down, the level is complete.
/// </summary>
public class ObjectiveHandler : MonoBehaviour
{
	public static ObjectiveHandler instance;
	public int enemies = 1;
	int killed;

	void Awake ()
	{
		instance = this;
	}

	public void EnemyKilled ()
	{
		killed++;
		if (killed == enemies)
		{
			UIManagerObject.instance.ShowLevelComplete ();
		}
	}
}
