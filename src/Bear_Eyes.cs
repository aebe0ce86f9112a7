/*
 * Sets every eye sprite to the sprite for the given expression and resizes each one to its
 * sprite's pixel size. A type outside the three cases keeps the current sprite but is still
 * resized.
 */
using UnityEngine;

public class Bear_Eyes : MonoBehaviour
{
    [SerializeField]
    UISprite[] EyesImg;

    public void SetEyesType(EYETYPE eType)
    {
        for (int i = 0; i < EyesImg.Length; i++)
        {
            switch (eType)
            {
                case EYETYPE.Normal: EyesImg[i].spriteName = "Bear_0_Eye0"; break;
                case EYETYPE.Smile: EyesImg[i].spriteName = "Bear_0_Eye1"; break;
                case EYETYPE.Angry: EyesImg[i].spriteName = "Bear_0_Eye2"; break;
            }
            EyesImg[i].MakePixelPerfect();
        }
    }
}
