/*
 * Shows one food slot made of a dish sprite, a food sprite and a count label, all assigned in the
 * inspector. Callers set the sprites by food kind, set the count and toggle the food's visibility,
 * each independently.
 */
using UnityEngine;

public class Bear_Food : MonoBehaviour
{
	[SerializeField] private UISprite FoodImg;
	[SerializeField] private UISprite FoodDishImg;
	[SerializeField] private UILabel FoodCount;

	public void SetFoodImg(EFood _eFood)
	{
		// Each of the five listed values sets a matching dish and food pair. Any other value falls
		// through and leaves both sprites unchanged.
		switch(_eFood)
		{
			case EFood.R:
				FoodDishImg.spriteName = "Dish_Rad_1";
				FoodImg.spriteName = "Food_Rad";
				break;
			case EFood.O:
				FoodDishImg.spriteName = "Dish_Yellow_1";
				FoodImg.spriteName = "Food_Yellow";
				break;
			case EFood.G:
				FoodDishImg.spriteName = "Dish_Green_1";
				FoodImg.spriteName = "Food_Green";
				break;
			case EFood.B:
				FoodDishImg.spriteName = "Dish_Blue_1";
				FoodImg.spriteName = "Food_Blue";
				break;
			case EFood.P:
				FoodDishImg.spriteName = "Dish_Purple_1";
				FoodImg.spriteName = "Food_Purple";
				break;
		}

	}

	public void SetFoodCount(ulong _iCount)
	{
		// Zero clears the label instead of showing "0". For example, 3 shows "3", while 0 shows
		// nothing.
		if(0 < _iCount)
		{
			FoodCount.text = _iCount.ToString();
		}
		else
		{
			FoodCount.text = string.Empty;
		}

	}

	public void SetFoodVisible(bool _bOn)
	{
		// Hides only the food sprite. The dish and the count label stay as they were set.
		FoodImg.gameObject.SetActive(_bOn);
	}

	public void SetSpecialFoodImg(EFood _eFood)
	{
		// Every listed kind gets the same rainbow dish, and only the food sprite varies, the same
		// way as in SetFoodImg. Unlisted values change nothing.
		switch(_eFood)
		{
			case EFood.R:
				FoodDishImg.spriteName = "Dish_Rainbow_1";
				FoodImg.spriteName = "Food_Rad";
				break;
			case EFood.O:
				FoodDishImg.spriteName = "Dish_Rainbow_1";
				FoodImg.spriteName = "Food_Yellow";
				break;
			case EFood.G:
				FoodDishImg.spriteName = "Dish_Rainbow_1";
				FoodImg.spriteName = "Food_Green";
				break;
			case EFood.B:
				FoodDishImg.spriteName = "Dish_Rainbow_1";
				FoodImg.spriteName = "Food_Blue";
				break;
			case EFood.P:
				FoodDishImg.spriteName = "Dish_Rainbow_1";
				FoodImg.spriteName = "Food_Purple";
				break;
		}
	}

}
