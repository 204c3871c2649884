using UnityEngine;

public class CFriendItemGUI : MonoBehaviour
{
	public TextMesh _Name;
	public string _Token;
	public FUICheckBox _CheckBox;
	public FUIButton _Button;
}
