/*
 * Shows the finished round's score, best score and coins won, reading GameManager each time Open
 * calls Refresh; Retry and Home close the window before handing control back to GameManager.
 */
using UnityEngine;

public class PopUp_GameOver : PopUp
{
	[SerializeField] private UILabel Score;
	[SerializeField] private UILabel BestScore;
	[SerializeField] private UILabel AddedCoin;

	public override void Refresh()
	{
		GameManager gameMgr = MonoSingleton<GameManager>.instance;
		Score.text = gameMgr.Point_CurrentScore.ToString();
		BestScore.text = string.Format("BEST : {0}", gameMgr.Point_BestScore);
		AddedCoin.text = string.Format("+{0}", gameMgr.Point_AddedCoin);
	}

	public void OnClickRetry()
	{
		Close();
		MonoSingleton<GameManager>.instance.OnRetry();
	}

	public void OnClickHome()
	{
		Close();
		MonoSingleton<GameManager>.instance.OnHome();
	}
}
