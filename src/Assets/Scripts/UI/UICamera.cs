using System;
using UnityEngine;

public class UICamera : MonoBehaviour
{
	public const float virtualHeight = 1136;
	public Action onScreenSizeChanged;
	public static UICamera instance;
	int screenWidth, screenHeight;

	public float virtualWidth
	{
		get { return virtualHeight * Screen.width / Screen.height; }
	}

	void Awake()
	{
		instance = this;
	}

	public void InitCamera()
	{
		screenWidth = Screen.width;
		screenHeight = Screen.height;
	}

	void Update()
	{
		if (screenWidth != Screen.width || screenHeight != Screen.height)
		{
			InitCamera();
			if (onScreenSizeChanged != null) onScreenSizeChanged();
		}
	}
}
