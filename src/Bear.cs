/*
 * Drives the bear the player moves across five food slots. Init resets the round and picks a
 * random food. MoveHeight first lowers the bear into place and then makes it follow the given
 * position. MoveFoodSlot tweens it sideways and, after a wait, runs OnEventFinshMove. That method
 * eats the top food line when it matches the slot and the current food, scores it, and chains
 * another check, so a run of matching lines builds a streak. A failed check ends the streak and
 * may switch the food. Pause blocks both moves and checks.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Bear : MonoBehaviour
{
    [SerializeField]
    UISprite[] Imgs;
    [SerializeField]
    TweenPosition MoveTween;
    [SerializeField]
    Bear_Food FoodObj;
    [SerializeField]
    Bear_Eyes EyesObj;
    [SerializeField]
    Bear_Effect EffectObj;
    [SerializeField]
    Animation AniObj;

    EFoodSlot currentSlot = EFoodSlot.Three;
    Vector3 movePos = Vector3.zero;
    BearState State;
    /// <summary>
    /// Starts at End, which Random.Range(0, End) never returns, so the first ChangeEatableFood in
    /// Init always sees a different food and sets the image.
    /// </summary>
    EFood EatableFood = EFood.End;
    bool Combo;
    bool Swap;
    int ComboCount;
    /// <summary>
    /// This is a chance out of 1000 that a failed check switches the food. It starts at 200, or
    /// 20%. Each streak eat after the first adds 200, so after four fast eats it reaches 1000 and
    /// the switch is certain.
    /// </summary>
    int FoodChangePer = 200;


    public bool Pause;

    public void Init()
    {
        State = BearState.Ready;
        transform.localPosition = FoodManager.FoodLineOverPos;
        MoveTween.transform.localPosition = Vector3.zero;
        currentSlot = EFoodSlot.Three;
        // A new round starts with no streak and no check left from the last one.
        StopAllCoroutines();
        Combo = false;
        FoodChangePer = 200;
        // Passing true skips the change effect for the opening pick.
        ChangeEatableFood((EFood)UnityEngine.Random.Range(0, (int)EFood.End), true);
        EyesObj.SetEyesType(EYETYPE.Normal);
        AniObj.Play("Bear_Idle");
        FoodObj.SetFoodVisible(false);
        FoodObj.SetFoodCount(GameManager.instance.Point_CurrentScore);
        Pause = false;
    }
    /// <summary>
    /// Resets only the bear's look; state, slot and streak stay as they were.
    /// </summary>
    public void Init_Lobby()
    {
        EyesObj.SetEyesType(EYETYPE.Normal);
        AniObj.Play("Bear_Idle");
        FoodObj.SetFoodVisible(false);
    }

    public void Init_Full()
    {
        EyesObj.SetEyesType(EYETYPE.Smile);
        AniObj.Play("Bear_Full");
        FoodObj.SetFoodVisible(false);
    }

    public void Init_Restart()
    {
        Init(); 
    }

    public void ChangeEatableFood(EFood _eFood, bool _bFirst = false)
    {
        // If the food is the same, nothing happens: no image update and no effect.
        if(EatableFood != _eFood)
        {
            EatableFood = _eFood;

            FoodObj.SetFoodImg(EatableFood);
            if (!_bFirst)
            {
                EffectObj.FoodChangeEffect(EatableFood);
            }
        }
    }

    public void ChangeCostume(int iCos)
    {
        // Each index is cast to BearPart, so the order of Imgs must match the order of BearPart.
        for (int i = 0; i < Imgs.Length; i++)
        {
            Imgs[i].spriteName = GameDefine.GetBearCostumeSpriteName((BearPart)i, iCos);
        }
    }

    public void MoveFoodSlot(EFoodSlot _eSlot)
    {
        if (Pause) return;

        // Stop and the current slot are ignored, so a pending check is not restarted.
        if (_eSlot == EFoodSlot.Stop) return;
        if (currentSlot == _eSlot) return;

        currentSlot = _eSlot;
        switch (_eSlot)
        {
            case EFoodSlot.One: movePos.x = -248f; break;
            case EFoodSlot.Two: movePos.x = -124f; break;
            case EFoodSlot.Three: movePos.x = 0f; break;
            case EFoodSlot.Four: movePos.x = 124f; break;
            case EFoodSlot.Five: movePos.x = 248f; break;
        }

        // The tween starts from the current position, so a move that interrupts another continues
        // from where the bear is.
        MoveTween.from = MoveTween.gameObject.transform.localPosition;
        MoveTween.to = movePos;

        MoveTween.ResetToBeginning();
        MoveTween.PlayForward();

        // Cancels any pending check or eat chain, so only the check for the new slot runs.
        StopAllCoroutines();
        StartCoroutine(FirstCheck());
    }

    void PlayEatingSound()
    {
        Sound_Fx tSound = (Sound_Fx)UnityEngine.Random.Range(0, 10);
        SoundManager.instance.PlayFx(tSound);
    }

    public void OnEventFinshMove()
    {
        if (Pause) return;

        if (null == FoodManager.TopFoodLine) return;

        if (FoodManager.TopFoodLine.Eatable(currentSlot, EatableFood))
        {
            // With no next line the top line is kept, and nothing is scored until one stands below.
            if (null == FoodManager.TopFoodLine.NextLine) return;

            PlayEatingSound();

            // Combo is true only when the previous check ate. The fast animations alternate, and
            // ComboCount counts the eats after the first.
            if (Combo)
            {
                ComboCount++;
                AniObj.Play(Swap ? "Bear_Eat_Fast_0" : "Bear_Eat_Fast_1");
                Swap = !Swap;
                EyesObj.SetEyesType(EYETYPE.Angry);
                FoodChangePer += 200;
            }
            else
            {
                ComboCount = 0;
                AniObj.Play("Bear_Eat");
                EyesObj.SetEyesType(EYETYPE.Smile);
            }

            Combo = true;
            FoodObj.SetFoodVisible(true);

            GameManager.instance.Point_ClearLine++;
            GameManager.instance.Point_CurrentScore++;
            FoodObj.SetFoodCount(GameManager.instance.Point_CurrentScore);
            // On every tenth point, for example when the score goes from 19 to 20, a coin effect
            // appears at the bear's current x and one gold is added.
            if (0 == GameManager.instance.Point_CurrentScore % 10)
            {
                Vector3 pos = transform.localPosition;
                pos.x = MoveTween.transform.localPosition.x;
                GameManager.instance.PlayMgr.EffectMgr.CreateCoinEffect(pos);
                GameManager.instance.AddData(ECurrencyType.Gold, 1);
                GameManager.instance.Point_AddedCoin++;

                SoundManager.instance.PlayFx(Sound_Fx.CoinGet);
            }



            // 먹고 다음 줄 가져오기
            FoodLine NowLine = FoodManager.TopFoodLine;
            if (null != NowLine.NextLine)
            {
                // The top line advances before Eat, so the chained check looks at the following
                // line.
                FoodManager.TopFoodLine = NowLine.NextLine;
                NowLine.Eat(EatableFood);
                // Re-checks after two waits, so eating repeats while each new top line matches.
                StartCoroutine(NextCheckWithFoodEffect());
            }
        }
        else
        {
            ComboCount = 0;
            AniObj.Play("Bear_Idle");
            EyesObj.SetEyesType(EYETYPE.Normal);
            FoodObj.SetFoodVisible(false);

            // A switch can only happen when a streak ends. For example, after two fast eats
            // FoodChangePer is 600, a 60% chance. The follow-up check lets the new food be eaten
            // without moving.
            if (Combo && UnityEngine.Random.Range(0, 1000) < FoodChangePer)
            {
                ChangeEatableFood((EFood)UnityEngine.Random.Range(0, (int)EFood.End));
                StartCoroutine(NextCheck());
            }
            FoodChangePer = 200;
            Combo = false;
        }
    }

    IEnumerator FirstCheck()
    {
        yield return TimeManager.instance.Wait02Sec;
        OnEventFinshMove();
    }

    IEnumerator NextCheck()
    {
        yield return TimeManager.instance.Wait02Sec;
        OnEventFinshMove();
    }

    void CreateFoodEffect()
    {
        // Start point: the tween's x, 300 above the bear. Target: x offset from -100 to 100, y
        // offset from 300 to 499.
        int XPos = UnityEngine.Random.Range(-100, 101);
        int YPos = UnityEngine.Random.Range(300, 500);
        Vector3 FirstPos = transform.localPosition;
        Vector3 TargetPos = transform.localPosition;
        FirstPos.x = MoveTween.transform.localPosition.x;
        FirstPos.y += 300;

        TargetPos.x += XPos;
        TargetPos.y += YPos;
        GameManager.instance.PlayMgr.EffectMgr.CreateFoodEffect(EatableFood, FirstPos, TargetPos);
    }

    IEnumerator NextCheckWithFoodEffect()
    {
        yield return TimeManager.instance.Wait01Sec;
        CreateFoodEffect();

        yield return TimeManager.instance.Wait01Sec;
        OnEventFinshMove();
    }

    public void MoveHeight(Vector3 _vPos)
    {
        switch (State)
        {
            case BearState.Ready:
                Move_Ready(_vPos);
                break;
            default:
                Move_Start(_vPos);
                break;
        }
    }

    void Move_Ready(Vector3 _vPos)
    {
        Vector3 tPos = transform.localPosition;
        // While the target is below, the bear drops 1500 units per second. Once it is not below,
        // the state becomes Start and the first check runs.
        if (_vPos.y < tPos.y)
        {
            tPos.y -= Time.deltaTime * 1500;
            transform.localPosition = tPos;
        }
        else
        {
            State = BearState.Start;
            OnEventFinshMove();
        }
    }

    void Move_Start(Vector3 _vPos)
    {
        transform.localPosition = _vPos;
    }
}
