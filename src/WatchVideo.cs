/*
 * Offers a rewarded video that unlocks a map level. At start it finds the highest unlocked level
 * from saved star counts. A click asks the AdManager on the UI-tagged object for a rewarded ad,
 * and OnVideoComplete records that level as completed with three stars and hides this object.
 */
using UnityEngine;
using Assets.Plugins.SmartLevelsMap.Scripts;

public class WatchVideo : MonoBehaviour
{
	private static IMapProgressManager _mapProgressManager = new PlayerPrefsMapProgressManager();
	public static int currentLevelNumber;

	public static WatchVideo instance;
	void Awake(){
		if (instance == null) {
			instance = this;
		}
	}

	void Start ()
	{
		CheckUnlockedLevel ();
	}
	
	void Update ()
	{
	}

	public void OnMouseDown()
	{
		Debug.Log ("Watch video button clicked");
		GameConstants.rewardCurrentState = GameConstants.AdRewardStates.MapLevel;
		GameObject admanager = GameObject.FindGameObjectWithTag ("UI");
		if (admanager != null) {
			AdConstants.currentState = AdConstants.States.OnRewarded;
			admanager.GetComponent<AdManager>().ChangeState();
		}


	}

	public void OnVideoComplete()
	{
		Debug.Log ("Video completed: Unlock Level");
		LevelsMap.CompleteLevel(currentLevelNumber, 3);
		gameObject.SetActive (false);
	}

	public static void CheckUnlockedLevel()
	{
		// Counts upward while levels are unlocked; level n is locked only when n > 1 and level n-1
		// has no stars. With stars on levels 1 and 2 only, levels 0 to 3 are open and 4 is locked,
		// so currentLevelNumber ends at 3.
		for(int i=0; !IsLevelLocked(i); i++)
		{
			currentLevelNumber = i;
		}
	}

	public static bool IsLevelLocked(int number)
	{
		return number > 1 && _mapProgressManager.LoadLevelStarsCount(number - 1) == 0;
	}
	



}
