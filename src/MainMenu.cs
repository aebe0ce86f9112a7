using System.Collections;
using UnityEngine;

/// <summary>
/// The lobby: In shows it, Out hides it, and GameInit draws it.
/// </summary>
public class MainMenu : MonoBehaviour
{
	public virtual IEnumerator GameInit()
	{
		yield break;
	}

	public virtual void In()
	{
		gameObject.SetActive(true);
	}

	public virtual void Out()
	{
		gameObject.SetActive(false);
	}
}
