using UnityEngine;

public class FUIEditorGrid : MonoBehaviour
{
	public float _CellHeight;

	public void Layout()
	{
		float y = 0;
		for (int i = 0; i < transform.childCount; i++)
		{
			Transform child = transform.GetChild(i);
			if (child.gameObject.activeSelf)
			{
				child.localPosition = child.localPosition.WithY(y);
				y -= _CellHeight;
			}
		}
	}
}
