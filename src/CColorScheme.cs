using UnityEngine;

public class CColorScheme
{
	public Color _Primary;
	public Color _PressDown;
}
