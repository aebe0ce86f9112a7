using System;
using UnityEngine;

/// <summary>
/// The rising stack of food lines that the bear stands on.
/// </summary>
public class FoodManager : MonoBehaviour
{
	/// <summary>
	/// Where the bear starts, and the height at which the top line ends the game.
	/// </summary>
	public static Vector3 FoodLineOverPos = new Vector3(0, GameDefine.FoodLineOverHeight, 0);
	public static FoodLine TopFoodLine { get; set; }

	[SerializeField] private Bear bear;
	/// <summary>
	/// Every line the stack can use; an inactive one is free.
	/// </summary>
	[SerializeField] private FoodLine[] FoodLines;

	private FoodLine BottomLine;
	private bool Playing;

	public void GameStart()
	{
		LayStack();
		bear.ChangeCostume(MonoSingleton<GameManager>.instance.Costume);
		bear.Init();
	}

	public void GameRestart()
	{
		LayStack();
		bear.Init_Restart();
	}

	public void GameEnd()
	{
		ClearStack();
	}

	void LayStack()
	{
		ClearStack();
		for (float fHeight = 0; GameDefine.FoodLineBottom <= fHeight; fHeight -= GameDefine.FoodLineGap)
		{
			AddLine(fHeight);
		}
		Playing = true;
	}

	void ClearStack()
	{
		Playing = false;
		foreach (FoodLine line in FoodLines)
		{
			line.gameObject.SetActive(false);
		}
		TopFoodLine = null;
		BottomLine = null;
	}

	void AddLine(float _fHeight)
	{
		FoodLine line = Array.Find(FoodLines, l => !l.gameObject.activeSelf);
		line.Lay(_fHeight);
		if (null == BottomLine) TopFoodLine = line;
		else BottomLine.NextLine = line;
		BottomLine = line;
	}

	void Update()
	{
		if (!Playing) return;

		Vector3 rise = new Vector3(0, Time.deltaTime * GameDefine.FoodLineSpeed, 0);
		foreach (FoodLine line in FoodLines)
		{
			if (line.gameObject.activeSelf) line.transform.localPosition += rise;
		}

		float fNextHeight = BottomLine.transform.localPosition.y - GameDefine.FoodLineGap;
		if (GameDefine.FoodLineBottom <= fNextHeight) AddLine(fNextHeight);

		bear.MoveHeight(TopFoodLine.transform.localPosition);

		if (FoodLineOverPos.y <= TopFoodLine.transform.localPosition.y)
		{
			Playing = false;
			bear.Pause = true;
			bear.Init_Full();
			MonoSingleton<GameManager>.instance.OnGameOver();
		}
	}
}
