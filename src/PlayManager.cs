/*
 * Starts, ends and restarts a play session by toggling this object and forwarding each step to the
 * food and effect managers. A restart leaves the object active.
 */
using UnityEngine;

public class PlayManager : MonoBehaviour
{
	[SerializeField] private FoodManager FoodMgr;
	public EffectManager EffectMgr;

	public void PlayStart()
	{
		gameObject.SetActive(true);

		FoodMgr.GameStart();
	}

	public void PlayEnd()
	{
		gameObject.SetActive(false);

		FoodMgr.GameEnd();
		EffectMgr.Deactive();
	}

	public void PlayRestart()
	{
		EffectMgr.Deactive();
		FoodMgr.GameRestart();
	}
}
