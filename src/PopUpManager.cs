using UnityEngine;

public class PopUpManager : MonoBehaviour
{
	/// <summary>
	/// One popup an EPopUp value, in its order.
	/// </summary>
	[SerializeField] private PopUp[] PopUps;

	public void CreateShop()
	{
		CreatePopUp(EPopUp.Shop);
	}

	public void CreatePopUp(EPopUp _ePopUp)
	{
		MonoSingleton<SoundManager>.instance.PlayFx(EPopUp.PurchaseComplete == _ePopUp ? Sound_Fx.PurchaseComplete : Sound_Fx.PopUp);
		PopUps[(int)_ePopUp].Open();
	}

	/// <summary>
	/// Each open popup draws itself again.
	/// </summary>
	public void RefreshWindows()
	{
		foreach (PopUp popUp in PopUps)
		{
			if (popUp.gameObject.activeSelf) popUp.Refresh();
		}
	}
}
