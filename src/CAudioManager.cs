using UnityEngine;

public class CAudioManager : MonoBehaviour
{
	public AudioSource _MenuClick;
	private static CAudioManager instance;

	void Awake()
	{
		instance = this;
	}

	public static void PlayMenuClick()
	{
		instance._MenuClick.Play();
	}
}
