using UnityEngine;

/// <summary>
/// A window over the game. PurchaseComplete is a plain one that its OK button closes.
/// </summary>
public class PopUp : MonoBehaviour
{
	public virtual void Open()
	{
		gameObject.SetActive(true);
		Refresh();
	}

	public virtual void Refresh()
	{
	}

	public void Close()
	{
		gameObject.SetActive(false);
	}
}
