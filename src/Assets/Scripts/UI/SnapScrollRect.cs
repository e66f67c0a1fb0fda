using System;
using UnityEngine;

public class SnapScrollRect : MonoBehaviour
{
	public int screens = 1;
	public Transform content;
	public Action<int> onPageChanged;
	const float minDragDistance = 50f;
	int page;
	bool dragging;
	float dragStartX;

	public void SetPage(int index)
	{
		page = Mathf.Clamp(index, 0, screens - 1);
		content.SetX(-page * UICamera.instance.virtualWidth / 100f);
		if (onPageChanged != null) onPageChanged(page);
	}

	void Update()
	{
		if (Input.GetMouseButton(0))
		{
			if (!dragging) dragStartX = Input.mousePosition.x;
			dragging = true;
		}
		else if (dragging)
		{
			dragging = false;
			float distance = Input.mousePosition.x - dragStartX;
			if (Mathf.Abs(distance) > minDragDistance) SetPage(page + (distance < 0 ? 1 : -1));
		}
	}
}
