using UnityEngine;

/// <summary>
/// One component of its kind in the scene, reached through instance once it has woken.
/// </summary>
public class MonoSingleton<T> : MonoBehaviour where T : MonoSingleton<T>
{
	public static T instance { get; private set; }

	protected virtual void Awake()
	{
		instance = (T)this;
		Init();
	}

	/// <summary>
	/// Called once, when the instance is set.
	/// </summary>
	public virtual void Init()
	{
	}
}
