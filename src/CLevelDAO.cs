using System.Collections.Generic;
using UnityEngine;
using WPLitJson;

public class CLevelDAO : MonoBehaviour
{
	public int _LevelCount;
	private List<CLevel> levels;

	void Awake()
	{
		levels = JsonMapper.ToObject<List<CLevel>>(Resources.Load<TextAsset>("Levels").text);
		_LevelCount = levels.Count;
	}

	public CLevel GetLevel(int number)
	{
		return levels[number - 1];
	}
}
