using UnityEngine;

/// <summary>
/// One line of the stack: a plate in each lane, One to Five, holding each food once.
/// </summary>
public class FoodLine : MonoBehaviour
{
	[SerializeField] private UISprite[] Plates;

	/// <summary>
	/// The line below this one, or null at the bottom.
	/// </summary>
	public FoodLine NextLine;

	private EFood[] Foods = { EFood.R, EFood.O, EFood.G, EFood.B, EFood.P };

	/// <summary>
	/// Shuffles the foods into the lanes and puts the line at the bottom of the stack.
	/// </summary>
	public void Lay(float _fHeight)
	{
		for (int i = Foods.Length - 1; 0 < i; i--)
		{
			int j = Random.Range(0, i + 1);
			EFood tFood = Foods[i];
			Foods[i] = Foods[j];
			Foods[j] = tFood;
		}
		for (int i = 0; i < Plates.Length; i++)
		{
			Plates[i].spriteName = GameDefine.GetFoodSpriteName(Foods[i]);
		}

		transform.localPosition = new Vector3(0, _fHeight, 0);
		NextLine = null;
		gameObject.SetActive(true);
	}

	public bool Eatable(EFoodSlot _eSlot, EFood _eFood)
	{
		int iLane = (int)_eSlot - 1;
		return 0 <= iLane && iLane < Foods.Length && Foods[iLane] == _eFood;
	}

	/// <summary>
	/// The eaten line leaves the stack and waits to be laid again.
	/// </summary>
	public void Eat(EFood _eFood)
	{
		NextLine = null;
		gameObject.SetActive(false);
	}
}
