using UnityEngine;

/// <summary>
/// Sets the camera's rectangle in such a way that it always matches the specified UI rectangle.
/// </summary>

[RequireComponent(typeof(Camera))]
[ExecuteInEditMode]
[AddComponentMenu("NGUI/UI/Viewport Camera")]
public class UIViewport : MonoBehaviour
{
	public Camera sourceCamera;
	public Transform topLeft;
	public Transform bottomRight;
	public float fullSize = 1f;

	Camera mCam;

	void Start ()
	{
		mCam = GetComponent<Camera>();
		if (sourceCamera == null) sourceCamera = Camera.main;
	}

	/// <summary>
	/// Update the camera's rectangle and size to match the UI rectangle.
	/// </summary>

	void LateUpdate ()
	{
		if (topLeft != null && bottomRight != null)
		{
			var p0 = sourceCamera.WorldToScreenPoint(topLeft.position);
			var p1 = sourceCamera.WorldToScreenPoint(bottomRight.position);

			// Screen points are divided by the screen size to give 0..1 viewport values, e.g. x
			// 100 on a 1000-pixel screen gives 0.1. The bottom-right point is lower on screen, so
			// its y is the rect's bottom.
			var rect = new Rect(p0.x / Screen.width, p1.y / Screen.height, (p1.x - p0.x) / Screen.width, (p0.y - p1.y) / Screen.height);
			// Scaling by rect height keeps world scale steady, e.g. fullSize 1 and height 0.5 give
			// 0.5.
			var size = fullSize * rect.height;

			if (rect != mCam.rect) mCam.rect = rect;
			if (mCam.orthographicSize != size) mCam.orthographicSize = size;
		}
	}
}
