using UnityEngine;

public class PopUp_Shop : PopUp
{
	/// <summary>
	/// One cell an EProductType value, in its order.
	/// </summary>
	[SerializeField] private ShopCell[] Cells;
	[SerializeField] private UILabel Gold;

	public override void Open()
	{
		for (int i = 0; i < Cells.Length; i++)
		{
			Cells[i].Init((EProductType)i);
		}
		base.Open();
	}

	public override void Refresh()
	{
		foreach (ShopCell cell in Cells)
		{
			cell.Refresh();
		}
		Gold.text = MonoSingleton<GameManager>.instance.Gold.ToString();
	}
}
