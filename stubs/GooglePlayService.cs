// Stand-in for the game-services plug-in (sign-in, scores and achievements; not rebuilt): it
// prints and keeps what it is sent, and reaches no network.
using System.Collections.Generic;
using UnityEngine;

public class GooglePlayService : MonoBehaviour
{
	public readonly List<int> reportedScores = new List<int>();
	public readonly List<string> unlockedAchievements = new List<string>();

	public virtual void ReportScore(int score) { reportedScores.Add(score); print("ReportScore " + score); }
	public virtual void UnlockAchievement(string id) { unlockedAchievements.Add(id); print("UnlockAchievement " + id); }
}
