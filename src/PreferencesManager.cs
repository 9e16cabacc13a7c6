/*
 * Holds a score and a best score in memory, and wraps PlayerPrefs for a stored best score and for
 * per-achievement counters.
 */
using UnityEngine;

public class PreferencesManager {
	
	private int _score;
	private int _bestScore;
	
	public static string key_score="KeyScore";
	
	public int Score
    {
        get{
            return _score;
        }
        set{
            _score = value;

        }
    }
	
	public int BestScore
    {
        get{
            return _bestScore;
        }
        set{
            _bestScore = value;

        }
    }
	
	/// <summary>
	/// Reads the stored best under Constant.ScoreKey, defaulting to 0, and overwrites it only when
	/// Score is higher. For example, stored 40 and Score 55 saves and returns 55.
	/// </summary>
	int getBestScore()
	{
		int score=PlayerPrefs.GetInt(Constant.ScoreKey, 0);
		if(Score > score)
		{
			PlayerPrefs.SetInt(Constant.ScoreKey, Score);
			score=Score;
		}
		return score;
	}

	public static int getAchievementProgress(string achievementString)
	{
		// A key that was never saved reads as 0.
		return PlayerPrefs.GetInt(achievementString, 0);
	}
	
	public static void setAchievementProgress(string achievementString, int count)
	{
		PlayerPrefs.SetInt(achievementString, count);
	}

	
}
