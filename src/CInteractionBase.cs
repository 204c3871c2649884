using UnityEngine;

public class CInteractionBase : MonoBehaviour
{
	public CGameLogic _GameLogic;
}
