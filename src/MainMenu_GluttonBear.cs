/*
 * Lobby menu screen. In activates the screen and runs GameInit, which dresses the lobby bear in
 * the saved costume, shows the best score and a pass-start offer, and picks one of three promo
 * icons at random. The pick is kept in eLink, so RequestLink opens the link that matches the icon
 * shown. Button handlers forward to the game, shop, leaderboard, achievement and ad managers. A
 * pass start either begins at once or waits for an ad callback.
 */
using System.Collections;
using UnityEngine;

public class MainMenu_GluttonBear : MainMenu
{
	private enum ELinkList
	{
		RollingMouse = 0,
		KittyCatIsland,
		Facebook,
		End
	}
	[SerializeField] private Bear lobby_Bear;			// 로비씬에 표시될 동물
	[SerializeField] private UILabel BestScore;
	[SerializeField] private GameObject PlayAt;
	[SerializeField] private UILabel PlayAtLabel;
	[SerializeField] private UISprite LinkIcon;

	/// <summary>
	/// Written by GameInit and read by RequestLink. It keeps the opened link consistent with the
	/// displayed icon.
	/// </summary>
	private ELinkList eLink = 0;

	public override IEnumerator GameInit()
	{
		lobby_Bear.ChangeCostume(MonoSingleton<GameManager>.instance.Costume);
		lobby_Bear.Init_Lobby();

		BestScore.text = string.Format("BEST : {0}",MonoSingleton<GameManager>.instance.Point_BestScore);
		// The pass score is the best score cut down to whole hundreds. For example, 1234 gives 12,
		// which is shown as "Play at 1200". A best score below 100 gives 0, which hides the offer.
		ulong ulPassScore = (ulong)(MonoSingleton<GameManager>.instance.Point_BestScore * 0.01);
		PlayAt.SetActive(0 < ulPassScore);
		PlayAtLabel.text = string.Format("Play at [ffef3f]{0}[-]",ulPassScore*100);

		// With int arguments, Random.Range excludes the upper bound, so only the three real
		// entries can be picked and End never is.
		eLink = (ELinkList)Random.Range(0,(int)ELinkList.End);

		switch(eLink)
		{
			case ELinkList.RollingMouse:
				LinkIcon.spriteName = "Game_RollingMouse";
				break;
			case ELinkList.KittyCatIsland:
				LinkIcon.spriteName = "Game_2048KittyCatIsland";
				break;
			case ELinkList.Facebook:
				LinkIcon.spriteName = "Game_Facebook";
				break;

		}

		yield return null;
	}

    public void RequestGameStart()
    {
        MonoSingleton<GameManager>.instance.OnGameStart();
    }

    public void RequestPassGameStart()
    {
		ulong ulPassScore = (ulong)(MonoSingleton<GameManager>.instance.Point_BestScore * 0.01);

		// With NoAds set, play starts straight away. Otherwise the start waits for the ad result
		// callback.
		if(MonoSingleton<GameManager>.instance.NoAds)
		{
			ulPassScore *= 100;
			MonoSingleton<GameManager>.instance.OnPassGameStart(ulPassScore);
		}
      	else
      	{
			MonoSingleton<AdvertisementManager>.instance.RequestAD(RequestPassGameStart_Result);
      	}
    }

    private void RequestPassGameStart_Result(bool _bResult)
    {
        if(_bResult)
        {
			// Recomputed from the current best score, using the same rounding as GameInit, so the
			// value matches what the offer showed.
			ulong ulPassScore = (ulong)(MonoSingleton<GameManager>.instance.Point_BestScore * 0.01);

			ulPassScore *= 100;
            MonoSingleton<GameManager>.instance.OnPassGameStart(ulPassScore);
        }
    }

	public void RequestShopOpen()
	{
		MonoSingleton<UIManager>.instance.PopUpMgr.CreateShop();
	}

	public void RequestLeaderboard()
	{
		MonoSingleton<SoundManager>.instance.PlayFx(Sound_Fx.button);

		MonoSingleton<GameManager>.instance.LoginSystem.Btn_Game_Leaderboard();
	}

	public void RequestAchievement()
	{
		MonoSingleton<SoundManager>.instance.PlayFx(Sound_Fx.button);

		MonoSingleton<GameManager>.instance.LoginSystem.Btn_Game_Achievement();
	}

	public void RequestLink()
	{
		MonoSingleton<SoundManager>.instance.PlayFx(Sound_Fx.button);

		// This default is used only if eLink matches none of the cases below.
		string strLink = "http://links.example/rollingmouse";

		switch(eLink)
		{
			case ELinkList.RollingMouse:
				strLink = "http://links.example/rollingmouse";
				break;
			case ELinkList.KittyCatIsland:
				strLink = "http://links.example/kittycatisland";
				break;
			case ELinkList.Facebook:
				strLink = "https://social.example/studio/";
				break;

		}

		Application.OpenURL(strLink);
	}

    public override void In()
    {
		base.In();

		gameObject.SetActive(true);
        // The object is activated first because Unity cannot start a coroutine on an inactive
        // GameObject.
        StartCoroutine(GameInit());
    }

	public override void Out()
    {
		base.Out();

		gameObject.SetActive(false);
    }
}
