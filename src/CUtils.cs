using System.Collections.Generic;
using UnityEngine;

public static class CUtils
{
	public static T InstantiateIndexedChild<T>(Transform parent, GameObject prefab, int index, string name)
	{
		GameObject child = Object.Instantiate(prefab);
		child.name = name + index;
		child.transform.SetParent(parent);
		child.transform.SetSiblingIndex(index);
		child.SetActive(true);
		return child.GetComponent<T>();
	}

	public static Vector3 WithY(this Vector3 vector, float y)
	{
		return new Vector3(vector.x, y, vector.z);
	}

	public static bool IsNullOrEmpty<T>(this List<T> list)
	{
		return list == null || list.Count == 0;
	}
}
