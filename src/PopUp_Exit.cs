using UnityEngine;

/// <summary>
/// Yes quits the game; No closes the window.
/// </summary>
public class PopUp_Exit : PopUp
{
	public void OnClickYes()
	{
		Application.Quit();
	}
}
