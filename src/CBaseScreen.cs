using System.Collections.Generic;
using UnityEngine;

public class CBaseScreen : MonoBehaviour
{
	public CGameLogic _GameLogic;

	public virtual void OnResize()
	{
	}

	public virtual void OnBack()
	{
	}

	public virtual void SetColorScheme(CColorScheme scheme)
	{
	}

	protected void Clear<T>(Transform parent, List<T> list)
	{
		for (int i = parent.childCount - 1; i >= 0; i--)
		{
			if (parent.GetChild(i).GetComponent<T>() != null)
			{
				Destroy(parent.GetChild(i).gameObject);
			}
		}
		list.Clear();
	}

	protected void AdjustSizedScrollviewCamera(Camera camera, float top, float bottom)
	{
		camera.orthographicSize = (bottom - top) / 2;
		camera.transform.localPosition = camera.transform.localPosition.WithY(-(top + bottom) / 2);
	}

	protected void AdjustScrollview(CScrollview scrollview, Camera camera, float contentHeight)
	{
		scrollview._ScrollRange = Mathf.Max(contentHeight - 2 * camera.orthographicSize, 0);
	}
}
