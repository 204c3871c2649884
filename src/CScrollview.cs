using UnityEngine;

public class CScrollview : MonoBehaviour
{
	public float _ScrollRange;
}
