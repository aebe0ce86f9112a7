using System;
using UnityEngine;

/// <summary>
/// Bears are bought with gold; coin packs and ad removal through the store, the free coin by
/// watching an ad.
/// </summary>
public class PurchaserManager
{
	/// <summary>
	/// bear_normal always; other bears and no_ads once bought; coins never.
	/// </summary>
	public bool IsPurchased(EProductType _eType)
	{
		switch (_eType)
		{
			case EProductType.bear_normal: return true;
			case EProductType.no_ads: return MonoSingleton<GameManager>.instance.NoAds;
			default: return _eType < EProductType.coin_s && 1 == PlayerPrefs.GetInt(_eType.ToString());
		}
	}

	public void BuyProduct(EProductType _eType, Action<EPurchaseResult> _onResult)
	{
		GameManager gameMgr = MonoSingleton<GameManager>.instance;

		if (_eType < EProductType.coin_s)
		{
			int iPrice = GameDefine.BearPrice[(int)_eType];
			if (gameMgr.Gold < iPrice)
			{
				_onResult(EPurchaseResult.NotEnoughPrice);
				return;
			}
			gameMgr.AddData(ECurrencyType.Gold, -iPrice);
			PlayerPrefs.SetInt(_eType.ToString(), 1);
			_onResult(EPurchaseResult.Purchased);
		}
		else if (EProductType.coin_free == _eType)
		{
			MonoSingleton<AdvertisementManager>.instance.RequestAD(_bShown => Complete(_eType, _bShown, _onResult));
		}
		else
		{
			InAppStore.Purchase(_eType.ToString(), _bPaid => Complete(_eType, _bPaid, _onResult));
		}
	}

	/// <summary>
	/// A bear's gold price, or a store item's price as the store reports it.
	/// </summary>
	public string GetPriceString(EProductType _eType)
	{
		if (_eType < EProductType.coin_s) return GameDefine.BearPrice[(int)_eType].ToString();
		return InAppStore.GetPrice(_eType.ToString());
	}

	void Complete(EProductType _eType, bool _bDone, Action<EPurchaseResult> _onResult)
	{
		if (!_bDone)
		{
			_onResult(EPurchaseResult.Cancelled);
			return;
		}

		if (EProductType.no_ads == _eType) MonoSingleton<GameManager>.instance.NoAds = true;
		else MonoSingleton<GameManager>.instance.AddData(ECurrencyType.Gold, GameDefine.CoinAmount[_eType - EProductType.coin_s]);

		_onResult(EPurchaseResult.Purchased);
		MonoSingleton<UIManager>.instance.PopUpMgr.CreatePopUp(EPopUp.PurchaseComplete);
	}
}
