using UnityEngine;

/// <summary>
/// Cached waits, shared by every coroutine that yields them.
/// </summary>
public class TimeManager : MonoSingleton<TimeManager>
{
	public readonly WaitForSeconds Wait01Sec = new WaitForSeconds(0.1f);
	public readonly WaitForSeconds Wait02Sec = new WaitForSeconds(0.2f);
	public readonly WaitForSeconds Wait1Sec = new WaitForSeconds(1f);
}
