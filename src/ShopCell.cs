/*
 * Shows one shop product in a cell and handles taps on it. Init stores the EProductType and uses
 * it to pick the icon, the title and, for bears, a live costume preview; SetPriceString then lays
 * out the price label. OnClickEvent asks PurchaserManager whether the product is owned. An owned
 * bear costume is applied through ChangeCostume; anything not owned goes to RequestPurchase.
 * There, the BuyProduct callbacks refresh the popups and, for bears, apply the costume or flash
 * the price red when there is not enough gold. ProductType is the state all of these share, so
 * Init must run before Refresh or a click.
 */
using UnityEngine;
using System.Collections;
using System;

public class ShopCell : MonoBehaviour
{
	/// <summary>
	/// This is the live bear model shown for the seven costume products. It is hidden for coin and
	/// no_ads products.
	/// </summary>
	[SerializeField]
	private Bear				BearCostume;
	[SerializeField]
	private UISprite			GoodsImg;
	[SerializeField]
	private UILabel				GoodsString;
	/// <summary>
	/// Gold coin icon. It is shown only next to the price of a bear that has not been bought yet.
	/// </summary>
	[SerializeField]
	private UISprite			GoldImg;
	/// <summary>
	/// Price or action label. SetPriceString changes its pivot, position, text and, for bears, its
	/// color, depending on the product.
	/// </summary>
	[SerializeField]
	private UILabel				GoldString;

	/// <summary>
	/// Set by Init, then read by Refresh, OnClickEvent and the purchase and costume methods. Before
	/// Init runs it holds the default bear_normal (0).
	/// </summary>
	private EProductType		ProductType;
	/// <summary>
	/// Used as the local offset with a Left pivot when GoldImg is visible, so the text sits beside
	/// the coin icon. The other layouts reset the position to zero.
	/// </summary>
	private Vector3				GoldStringPos = new Vector3(-9, 0, 0);
	
	/// <summary>
	/// 새로고침
	/// </summary>
	public void Refresh()
	{
		// Re-running Init with the stored type re-reads the purchase state. For example, a bear
		// cell that showed its price shows "Use" once PurchaserManager reports the bear as owned.
		Init(ProductType);
	}

	/// <summary>
	/// _type 상품을 표시한다.
	/// </summary>
	/// <param name="_type"></param>
	public void Init(EProductType _type)
	{
		ProductType = _type;

		// The switch covers all twelve EProductType values. Every bear case calls Init_Lobby
		// before ChangeCostume, and the costume index equals the enum value: bear_normal is 0 and
		// bear_robot is 6. That index matches the Costum_N sprite and the GameManager.Costume
		// value set in ChangeCostume.
		switch(_type){
			// Bear Costume
			case EProductType.bear_normal:
				BearCostume.Init_Lobby();
				BearCostume.ChangeCostume(0);
				BearCostume.gameObject.SetActive(true);	

				GoodsImg.spriteName = "Costum_0";
				GoodsString.text = "Tommy";
				break;
			case EProductType.bear_panda:
				BearCostume.Init_Lobby();
				BearCostume.ChangeCostume(1);
				BearCostume.gameObject.SetActive(true);	

				GoodsImg.spriteName = "Costum_1";
				GoodsString.text = "Panda Tommy";
				break;
			case EProductType.bear_halfmoon:
				BearCostume.Init_Lobby();
				BearCostume.ChangeCostume(2);
				BearCostume.gameObject.SetActive(true);	

				GoodsImg.spriteName = "Costum_2";
				GoodsString.text = "Brown Tommy";
				break;
			case EProductType.bear_white:
				BearCostume.Init_Lobby();
				BearCostume.ChangeCostume(3);
				BearCostume.gameObject.SetActive(true);	

				GoodsImg.spriteName = "Costum_3";
				GoodsString.text = "Polar Tommy";
				break;
			case EProductType.bear_doll:
				BearCostume.Init_Lobby();
				BearCostume.ChangeCostume(4);
				BearCostume.gameObject.SetActive(true);	

				GoodsImg.spriteName = "Costum_4";
				GoodsString.text = "Pink Tommy";
				break;
			case EProductType.bear_blue:
				BearCostume.Init_Lobby();
				BearCostume.ChangeCostume(5);
				BearCostume.gameObject.SetActive(true);	

				GoodsImg.spriteName = "Costum_5";
				GoodsString.text = "Blue Tommy";
				break;
			case EProductType.bear_robot:
				BearCostume.Init_Lobby();
				BearCostume.ChangeCostume(6);
				BearCostume.gameObject.SetActive(true);	

				GoodsImg.spriteName = "Costum_6";
				GoodsString.text = "Robot Tommy";
				break;

			// Coin			
			case EProductType.coin_free:
				// Coin and no_ads cells hide the bear preview so that only GoodsImg shows. Their
				// amounts are fixed label text and are not read from PurchaserManager.
				this.BearCostume.gameObject.SetActive(false);				
				GoodsImg.spriteName = "Shop_FreeCoin";
				GoodsString.text = "Free Coin";
				break;
			case EProductType.coin_s:
				this.BearCostume.gameObject.SetActive(false);				
				GoodsImg.spriteName = "Shop_Coin1";
				GoodsString.text = "Coin 1000";
				break;
			case EProductType.coin_m:
				this.BearCostume.gameObject.SetActive(false);
				GoodsImg.spriteName = "Shop_Coin2";
				GoodsString.text = "Coin 3300";
				break;
			case EProductType.coin_l:
				this.BearCostume.gameObject.SetActive(false);
				GoodsImg.spriteName = "Shop_Coin3";
				GoodsString.text = "Coin 6000";
				break;			
			case EProductType.no_ads:
				this.BearCostume.gameObject.SetActive(false);
				GoodsImg.spriteName = "Shop_NoAD";
				GoodsString.text = "Remove ADs";
				break;
		}

		// The price label is set after the switch, so every product type gets its label laid out.
		SetPriceString(_type);
	}


	/// <summary>
	/// 버튼 눌림 이벤트
	/// </summary>
	public void OnClickEvent()
	{
		// The button sound plays before the owned check, so it plays on both the use path and the
		// buy path.
		MonoSingleton<SoundManager>.instance.PlayFx(Sound_Fx.button);

		// 이미 구매했으면 사용하고, 아니면 구매한다.
		if(MonoSingleton<GameManager>.instance.PurchaserManager.IsPurchased(ProductType)){
			// Use Purchase
			RequestUse();
		}
		else{
			// Buy Purchase
			RequestPurchase();
		}
	}

	/// <summary>
	/// Use Dress
	/// </summary>
	private void RequestUse()
	{
		// Only the bear types do anything here. An owned no_ads, for example, leaves a tap with
		// only the button sound.
		switch(ProductType){
			// Bear
			case EProductType.bear_normal:
			case EProductType.bear_panda:
			case EProductType.bear_halfmoon:
			case EProductType.bear_white:
			case EProductType.bear_doll:
			case EProductType.bear_blue:
			case EProductType.bear_robot:
				ChangeCostume();
				break;
		}
	}

	/// <summary>
	/// 구매 요청
	/// </summary>
	private void RequestPurchase()
	{
		// Each product group gets its own BuyProduct callback. For bears, Purchased refreshes the
		// open windows and then applies the costume, and NotEnoughPrice plays a sound and flashes
		// the price. Cancelled and PurchasingUnavailable do nothing in any group.
		switch(ProductType){
			// Bear
			case EProductType.bear_normal:
			case EProductType.bear_panda:
			case EProductType.bear_halfmoon:
			case EProductType.bear_white:
			case EProductType.bear_doll:
			case EProductType.bear_blue:
			case EProductType.bear_robot:
				MonoSingleton<GameManager>.instance.PurchaserManager.BuyProduct(ProductType, (_result) => {
					// 구매 성공
					if(_result == EPurchaseResult.Purchased){
						// Refresh
						MonoSingleton<UIManager>.instance.PopUpMgr.RefreshWindows();

						// Change Costume
						ChangeCostume();
					}
					// 골드 부족
					else if(_result == EPurchaseResult.NotEnoughPrice){
						// 골드 부족 이펙트 재생
						MonoSingleton<SoundManager>.instance.PlayFx(Sound_Fx.CoinChange);
						// The flash runs as a coroutine on this cell, so the cell's GameObject
						// must be active when it starts.
						StartCoroutine(PriceColorEffect());
					}
				});
				break;

			// A successful no_ads purchase refreshes the windows, so this cell's label becomes
			// "Purchased" through SetPriceString. No sound plays.
			case EProductType.no_ads:
				MonoSingleton<GameManager>.instance.PurchaserManager.BuyProduct(ProductType, (_result) => {
					// 구매 성공
					if(_result == EPurchaseResult.Purchased){
						// Refresh
						MonoSingleton<UIManager>.instance.PopUpMgr.RefreshWindows();
					}
				});			
				break;

			// Coin
			default:
				// coin_s, coin_m, coin_l and coin_free all arrive here. On success the coin sound
				// plays before the windows refresh.
				MonoSingleton<GameManager>.instance.PurchaserManager.BuyProduct(ProductType, (_result) => {
					// 구매 성공
					if(_result == EPurchaseResult.Purchased){
						// 골드 변경
						MonoSingleton<SoundManager>.instance.PlayFx(Sound_Fx.CoinChange);

						// Refresh
						MonoSingleton<UIManager>.instance.PopUpMgr.RefreshWindows();
					}
				});
				break;
		}
	}

	/// <summary>
	/// 골드 색 변경
	/// </summary>
	/// <returns></returns>
	private IEnumerator PriceColorEffect()
	{
		// The price turns red, waits on TimeManager's shared Wait1Sec, and then returns to white.
		GoldString.color = Color.red;	
		
		yield return MonoSingleton<TimeManager>.instance.Wait1Sec;

		GoldString.color = Color.white;
	}

	/// <summary>
	/// Change Costume
	/// </summary>
	private void ChangeCostume()
	{
		// Costume gets the same index that Init used for the preview. The six non-default bears
		// also clear their own achievement: halfmoon maps to brown and white maps to polar.
		// bear_normal has no achievement entry.
		switch(ProductType){
			// Bear
			case EProductType.bear_normal:
				MonoSingleton<GameManager>.instance.Costume = 0;
				break;
			case EProductType.bear_panda:
				MonoSingleton<GameManager>.instance.Costume = 1;				
				MonoSingleton<GameManager>.instance.LoginSystem.ClearAchievement(AchievementData.achievement_panda_tommy);
				break;			
			case EProductType.bear_halfmoon:
				MonoSingleton<GameManager>.instance.Costume = 2;
				MonoSingleton<GameManager>.instance.LoginSystem.ClearAchievement(AchievementData.achievement_brown_tommy);
				break;
			case EProductType.bear_white:
				MonoSingleton<GameManager>.instance.Costume = 3;
				MonoSingleton<GameManager>.instance.LoginSystem.ClearAchievement(AchievementData.achievement_polar_tommy);
				break;
			case EProductType.bear_doll:
				MonoSingleton<GameManager>.instance.Costume = 4;
				MonoSingleton<GameManager>.instance.LoginSystem.ClearAchievement(AchievementData.achievement_doll_tommy);
				break;
			case EProductType.bear_blue:
				MonoSingleton<GameManager>.instance.Costume = 5;
				MonoSingleton<GameManager>.instance.LoginSystem.ClearAchievement(AchievementData.achievement_blue_tommy);
				break;
			case EProductType.bear_robot:
				MonoSingleton<GameManager>.instance.Costume = 6;
				MonoSingleton<GameManager>.instance.LoginSystem.ClearAchievement(AchievementData.achievement_robot_tommy);
				break;
		}

		// MainManager.In runs only after Costume has been assigned. It is reached only from the
		// bear paths, because only they call this method.
		MonoSingleton<GameManager>.instance.MainManager.In();
	}

	/// <summary>
	/// Check Price String
	/// </summary>
	/// <param name="_type"></param>
	private void SetPriceString(EProductType _type)
	{
		// Three price layouts. Coin packs and no_ads are centered with no icon, and show the store
		// price string or, for an owned no_ads, "Purchased". coin_free shows "Play AD". An
		// unbought bear turns the icon on, uses a Left pivot at (-9, 0, 0) and shows
		// GetPriceString.
		switch(_type){
			// IAP Coin
			case EProductType.coin_s:
			case EProductType.coin_m:
			case EProductType.coin_l:
				this.GoldImg.gameObject.SetActive(false);
				this.GoldString.pivot = UIWidget.Pivot.Center;
				this.GoldString.transform.localPosition = Vector3.zero;
				this.GoldString.text = MonoSingleton<GameManager>.instance.PurchaserManager.GetPriceString(_type);
				break;
				
			// Remove AD
			case EProductType.no_ads:
				this.GoldImg.gameObject.SetActive(false);
				this.GoldString.pivot = UIWidget.Pivot.Center;
				this.GoldString.transform.localPosition = Vector3.zero;
				if(MonoSingleton<GameManager>.instance.PurchaserManager.IsPurchased(_type)){
					this.GoldString.text = "Purchased";
				}
				else{
					this.GoldString.text = MonoSingleton<GameManager>.instance.PurchaserManager.GetPriceString(_type);
				}
				break;

			// Free Coin
			case EProductType.coin_free:
				this.GoldImg.gameObject.SetActive(false);
				this.GoldString.pivot = UIWidget.Pivot.Center;
				this.GoldString.transform.localPosition = Vector3.zero;
				this.GoldString.text = "Play AD";
				break;

			// Bear
			case EProductType.bear_normal:
			case EProductType.bear_panda:
			case EProductType.bear_halfmoon:
			case EProductType.bear_white:
			case EProductType.bear_doll:
			case EProductType.bear_blue:
			case EProductType.bear_robot:
				// Purchased Bear...
				if(MonoSingleton<GameManager>.instance.PurchaserManager.IsPurchased(_type)){
					this.GoldImg.gameObject.SetActive(false);
					this.GoldString.pivot = UIWidget.Pivot.Center;
					this.GoldString.transform.localPosition = Vector3.zero;
					// Only the bear cases reset the color to white. A Refresh during the red flash
					// therefore shows white text straight away.
					this.GoldString.color = Color.white;
					this.GoldString.text = "Use";
				}
				else{
					this.GoldImg.gameObject.SetActive(true);
					this.GoldString.pivot = UIWidget.Pivot.Left;
					this.GoldString.transform.localPosition = GoldStringPos;
					this.GoldString.color = Color.white;
					this.GoldString.text = MonoSingleton<GameManager>.instance.PurchaserManager.GetPriceString(_type);
				}
				break;
		}
	}
}
