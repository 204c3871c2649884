public class FUICheckBox : FUIButton
{
	public bool _Checked;
	public FUISprite _CheckSprite;

	public void SetChecked(bool isChecked)
	{
		_Checked = isChecked;
		_CheckSprite.gameObject.SetActive(isChecked);
	}

	protected override void OnTap()
	{
		SetChecked(!_Checked);
		_Target.SendMessage(_Message, _Checked);
	}
}
