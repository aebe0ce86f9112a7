/*
 * Holds scores, gold, costume and the no-ads flag, loads them from PlayerPrefs in Start and saves
 * each as it changes or at game over. A round goes lobby Out then PlayMgr.PlayStart; OnGameOver
 * saves, reports the score and achievements, and opens the game-over popup, whose buttons lead
 * back through OnRetry or OnHome.
 */
using UnityEngine;

/// <summary>
/// The game's points, saved data and flow: lobby, round, game over.
/// </summary>
public class GameManager : MonoSingleton<GameManager>
{
	public PlayManager PlayMgr;
	public MainMenu MainManager;
	public PurchaserManager PurchaserManager = new PurchaserManager();
	public LoginSystem LoginSystem = new LoginSystem();

	public ulong Point_CurrentScore;
	public ulong Point_BestScore;
	/// <summary>
	/// Plates eaten over every game, saved at game over.
	/// </summary>
	public ulong Point_ClearLine;
	/// <summary>
	/// Coins won this game.
	/// </summary>
	public int Point_AddedCoin;

	private int costume;
	private bool noAds;

	public int Gold { get; private set; }

	public int Costume
	{
		get { return costume; }
		// Setting the property saves it at once.
		set { costume = value; PlayerPrefs.SetInt("Costume", value); }
	}

	public bool NoAds
	{
		get { return noAds; }
		set { noAds = value; PlayerPrefs.SetInt("NoAds", value ? 1 : 0); }
	}

	void Start()
	{
		// Scores are stored as strings because PlayerPrefs holds only int, float and string, and
		// these are ulong.
		Point_BestScore = ulong.Parse(PlayerPrefs.GetString("BestScore", "0"));
		Point_ClearLine = ulong.Parse(PlayerPrefs.GetString("ClearLine", "0"));
		Gold = PlayerPrefs.GetInt("Gold");
		costume = PlayerPrefs.GetInt("Costume");
		noAds = 1 == PlayerPrefs.GetInt("NoAds");

		LoginSystem.Login(null);
		MonoSingleton<SoundManager>.instance.PlayBGM(Sound_BGM.basic);
		MainManager.In();
	}

	void Update()
	{
		// The device's back key in the lobby asks to quit.
		if (Input.GetKeyDown(KeyCode.Escape) && MainManager.gameObject.activeSelf)
		{
			MonoSingleton<UIManager>.instance.PopUpMgr.CreatePopUp(EPopUp.Exit);
		}
	}

	public void AddData(ECurrencyType _eType, int _iValue)
	{
		if (ECurrencyType.Gold == _eType)
		{
			Gold += _iValue;
			PlayerPrefs.SetInt("Gold", Gold);
		}
	}

	public void OnGameStart()
	{
		// A plain start is a pass start from score zero.
		OnPassGameStart(0);
	}

	public void OnPassGameStart(ulong _ulScore)
	{
		Point_CurrentScore = _ulScore;
		Point_AddedCoin = 0;
		MonoSingleton<SoundManager>.instance.PlayFx(Sound_Fx.GameStart);

		MainManager.Out();
		PlayMgr.PlayStart();
	}

	public void OnGameOver()
	{
		MonoSingleton<SoundManager>.instance.PlayFx(Sound_Fx.GameOver);

		// The best score is saved only when beaten.
		if (Point_BestScore < Point_CurrentScore)
		{
			Point_BestScore = Point_CurrentScore;
			PlayerPrefs.SetString("BestScore", Point_BestScore.ToString());
		}
		PlayerPrefs.SetString("ClearLine", Point_ClearLine.ToString());

		LoginSystem.ReportScore(Point_CurrentScore);
		// Every passed threshold is reported again each game over: with 600 plates eaten,
		// achievements 0, 1 and 2 (100, 300, 500) are cleared.
		for (int i = 0; i < GameDefine.EatPlates.Length; i++)
		{
			if (GameDefine.EatPlates[i] <= Point_ClearLine) LoginSystem.ClearAchievement((AchievementData)i);
		}

		MonoSingleton<UIManager>.instance.PopUpMgr.CreatePopUp(EPopUp.GameOver);
	}

	public void OnRetry()
	{
		Point_CurrentScore = 0;
		Point_AddedCoin = 0;
		PlayMgr.PlayRestart();
	}

	public void OnHome()
	{
		PlayMgr.PlayEnd();
		MainManager.In();
	}
}
