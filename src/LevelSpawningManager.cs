using UnityEngine;
using UnityEngine.SceneManagement;

public class LevelSpawningManager : MonoBehaviour
{
    public LevelData[] levels;
    
	// Use this for initialization
	void Start () 
	{

		// Any value above level 10 goes back to level 1 before spawning.
		if (PrefsManager.GetCurrentLevel() > 10) {
			PrefsManager.SetCurrentLevel(1);
		}
		if (!LevelCompleteScript.oneTimeInstantiate) 
		{
			CreateLevel ();
		} 
		else 
		{
			Replay();
		}
	
	}

	public void CreateLevel()
    {
		// levels is indexed from zero, so level 1 spawns levels[0].
		Instantiate (levels[PrefsManager.GetCurrentLevel()-1]);
		
    }

    void Replay()
    {
		Instantiate (levels[PrefsManager.GetCurrentLevel() - 1]);
    }

	
	public void OnNewLevelCraeted()
	{
		SceneManager.LoadScene (2);
	}

}
