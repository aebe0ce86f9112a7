/*
 * Plays the feedback for a food change. It sets the dish sprite for the new food, then resets and
 * replays the bear fade, the dish fade and the dish scale tweens, so they start over even if they
 * are still running. A food outside the five cases keeps the previous dish sprite.
 */
using UnityEngine;

public class Bear_Effect : MonoBehaviour
{
    [SerializeField]
    TweenAlpha BearEffect;
    [SerializeField]
    TweenAlpha DishEffect;
    [SerializeField]
    TweenScale DishScaleEffect;
    [SerializeField]
    UISprite DishImg;

    public void FoodChangeEffect(EFood _eFood)
    {
        switch (_eFood)
        {
            case EFood.R: DishImg.spriteName = "Dish_Rad_1"; break;
            case EFood.O: DishImg.spriteName = "Dish_Yellow_1"; break;
            case EFood.G: DishImg.spriteName = "Dish_Green_1"; break;
            case EFood.B: DishImg.spriteName = "Dish_Blue_1"; break;
            case EFood.P: DishImg.spriteName = "Dish_Purple_1"; break;
        }

        BearEffect.ResetToBeginning();
        BearEffect.PlayForward();

        DishEffect.ResetToBeginning();
        DishEffect.PlayForward();

        DishScaleEffect.ResetToBeginning();
        DishScaleEffect.PlayForward();
    }
}
