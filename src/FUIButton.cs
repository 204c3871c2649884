using UnityEngine;

public class FUIButton : FUISprite
{
	public TextMesh _Label;
	public Color _NormalColor;
	public Color _PressColor;
	public GameObject _Target;
	public string _Message;
	public bool _Enabled = true;

	public void SetEnabled(bool enabled)
	{
		_Enabled = enabled;
	}

	public void UpdateState()
	{
		ChangeColor(_NormalColor);
	}

	public void OnPress(bool isDown)
	{
		if (isDown)
		{
			ChangeColor(_PressColor);
		}
		else
		{
			UpdateState();
			if (_Enabled)
			{
				OnTap();
			}
		}
	}

	protected virtual void OnTap()
	{
		_Target.SendMessage(_Message);
	}
}
