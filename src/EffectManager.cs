/*
 * Pools flying sprites for the play field. Play takes the first inactive effect object or makes
 * one with a half-second position tween, sets its sprite and path, and starts a Hide coroutine
 * that deactivates it after a second, which frees it for reuse. Deactive stops pending hides and
 * hides them all at once.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Sprites that fly over the play field and then hide; a hidden one is used again.
/// </summary>
public class EffectManager : MonoBehaviour
{
	private List<TweenPosition> Effects = new List<TweenPosition>();

	public void CreateCoinEffect(Vector3 _vPos)
	{
		// A coin rises 150 units from where it appears.
		Play("Effect_Coin", _vPos, _vPos + new Vector3(0, 150, 0));
	}

	public void CreateFoodEffect(EFood _eFood, Vector3 _vFrom, Vector3 _vTo)
	{
		Play(GameDefine.GetFoodSpriteName(_eFood), _vFrom, _vTo);
	}

	public void Deactive()
	{
		StopAllCoroutines();
		foreach (TweenPosition effect in Effects)
		{
			effect.gameObject.SetActive(false);
		}
	}

	void Play(string _strSprite, Vector3 _vFrom, Vector3 _vTo)
	{
		TweenPosition effect = Effects.Find(e => !e.gameObject.activeSelf);
		if (null == effect)
		{
			GameObject obj = new GameObject("Effect");
			obj.transform.parent = transform;
			obj.AddComponent<UISprite>();
			effect = obj.AddComponent<TweenPosition>();
			effect.duration = 0.5f;
			Effects.Add(effect);
		}

		effect.GetComponent<UISprite>().spriteName = _strSprite;
		effect.gameObject.SetActive(true);
		effect.from = _vFrom;
		effect.to = _vTo;
		effect.ResetToBeginning();
		effect.PlayForward();
		StartCoroutine(Hide(effect.gameObject));
	}

	IEnumerator Hide(GameObject _obj)
	{
		yield return MonoSingleton<TimeManager>.instance.Wait1Sec;
		_obj.SetActive(false);
	}
}
