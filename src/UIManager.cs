/*
 * Scales the Layout widget to a fixed height of 1280 units while keeping the screen's aspect
 * ratio.
 */
using UnityEngine;

public class UIManager : MonoSingleton<UIManager> 
{
	public UIWidget				Layout;
	public PopUpManager			PopUpMgr;
	
	/// <summary>
	/// 초기화
	/// </summary>
	public override void Init()
	{
		float fHeight = 1280.0f / Screen.height * Screen.height;
		// A 1080x1920 screen gives 1280 / 1920 * 1080 = 720 wide by 1280 high.
		float fWidth = 1280.0f / Screen.height * Screen.width;

		Layout.SetDimensions((int)fWidth, (int)fHeight);
	}
}
