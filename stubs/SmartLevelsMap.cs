// Stands in for the levels-map plugin: the stars of each map level, kept in PlayerPrefs.
using UnityEngine;

namespace Assets.Plugins.SmartLevelsMap.Scripts
{
	/// <summary>Where the stars of each level are kept.</summary>
	public interface IMapProgressManager
	{
		int LoadLevelStarsCount(int level);
		void SaveLevelStarsCount(int level, int starsCount);
	}

	/// <summary>Stars of level N under the PlayerPrefs key "LevelN" (0 when none).</summary>
	public class PlayerPrefsMapProgressManager : IMapProgressManager
	{
		public int LoadLevelStarsCount(int level)
		{
			return PlayerPrefs.GetInt("Level" + level, 0);
		}

		public void SaveLevelStarsCount(int level, int starsCount)
		{
			PlayerPrefs.SetInt("Level" + level, starsCount);
			PlayerPrefs.Save();
		}
	}

	/// <summary>The map of levels.</summary>
	public static class LevelsMap
	{
		static IMapProgressManager progressManager = new PlayerPrefsMapProgressManager();

		/// <summary>Records a level as completed with the stars given.</summary>
		public static void CompleteLevel(int level, int starsCount)
		{
			progressManager.SaveLevelStarsCount(level, starsCount);
			Debug.Log("Level " + level + " completed: " + starsCount + " stars");
		}
	}
}
