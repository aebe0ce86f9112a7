using System;
using UnityEngine;

/// <summary>
/// Google Play Games through Unity's Social API: sign-in, leaderboard and achievements.
/// </summary>
public class LoginSystem
{
	/// <summary>
	/// Signs in unless signed in already; _onResult may be null.
	/// </summary>
	public void Login(Action<bool> _onResult)
	{
		if (Social.localUser.authenticated) _onResult?.Invoke(true);
		else Social.localUser.Authenticate(_onResult);
	}

	public void ReportScore(ulong _ulScore)
	{
		Social.ReportScore((long)_ulScore, GPGSIds.leaderboard_food_fighter, null);
	}

	/// <summary>
	/// The achievement's id is the GPGSIds constant of the same name; the two lists are in
	/// different orders.
	/// </summary>
	public void ClearAchievement(AchievementData _eAchievement)
	{
		string strID = (string)typeof(GPGSIds).GetField(_eAchievement.ToString()).GetValue(null);
		Social.ReportProgress(strID, 100.0, null);
	}

	public void Btn_Game_Leaderboard()
	{
		Login(_bSignedIn => { if (_bSignedIn) Social.ShowLeaderboardUI(); });
	}

	public void Btn_Game_Achievement()
	{
		Login(_bSignedIn => { if (_bSignedIn) Social.ShowAchievementsUI(); });
	}
}
