/*
 * Lists the Facebook friends who can be invited, lets the player tick them, and sends the invites,
 * paying coins out of the player's invite bank. On start the grid is cleared. If the player is
 * logged in, a one-shot handler for the invitable-friends event builds one row per friend, sorted
 * by name. Checkbox and select-all clicks turn the invite button on or off. The invite click
 * collects tokens into inviteTokens, and the invite callback later reads them to pay out and hide
 * the invited rows. currentScheme is kept so rows built after a colour change still get its
 * colours.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class CFriendsScreen : CBaseScreen, IContextScreen
{
	public GameObject _GridBottom;
	public FUIButton _BackButton;
	public FUIButton _SelectAllButton;
	public FUIButton _InviteFriendsButton;
	public TextMesh _InviteFriendsLabel;
	/// <summary>
	/// Label colour used while the invite button is disabled.
	/// </summary>
	Color disabledLabelColor = new Color32(162,148,139,255);

	public GameObject _FriendPrefab;
	public Camera _ScrollviewCamera;
	public CScrollview _Scrollview;
	public FUIEditorGrid _FriendGrid;
	public GameObject _Stop;
	public FUIButton _MenuLargeCollider;

	private CColorScheme currentScheme;
	/// <summary>
	/// Rows in grid order. Invited rows stay in this list but are deactivated, so the loops below
	/// still visit them.
	/// </summary>
	private List<CFriendItemGUI> _FriendsList = new List<CFriendItemGUI>();
	private int inviteCount = 0;
	/// <summary>
	/// Set by OnInviteButton and read by OnInviteFriends; it holds only the tokens of the latest
	/// send.
	/// </summary>
	private List<string> inviteTokens;

	public CBaseScreen _FromScreen { get; set; }

	private void Start()
	{
		// The button starts disabled because no row is checked yet.
		EnableInviteButton(false);
		Clear(_FriendGrid.transform, _FriendsList);
		Layout();

		// With no Facebook login no request is made and the grid stays empty.
		if (_GameLogic._Facebook.IsLoggedIn)
		{
			_GameLogic._Facebook.GetInvitableFriendsEvent += OnInvitableFriends;
			_GameLogic._Facebook.GetInvitableFriends();
		}
	}

	public override void OnResize()
	{
		base.OnResize();

		// Below 840 the invite button's y follows the transition value; for example, 800 gives
		// -0.5 × 1460 = -730. From 840 up, both the button and the grid bottom use fixed
		// positions.
		if (_GameLogic._GameScreenTransition < 840)
		{
			_InviteFriendsButton.transform.localPosition = _InviteFriendsButton.transform.localPosition.WithY(-0.5f * (660 + _GameLogic._GameScreenTransition));
			_GridBottom.transform.localPosition = _GridBottom.transform.localPosition.WithY(-660);
			AdjustSizedScrollviewCamera(_ScrollviewCamera, 480 - 300, 480);
		}
		else
		{
			_InviteFriendsButton.transform.localPosition = _InviteFriendsButton.transform.localPosition.WithY(-810);
			_GridBottom.transform.localPosition = _GridBottom.transform.localPosition.WithY(-740);
			AdjustSizedScrollviewCamera(_ScrollviewCamera, 560 - 380, 560);
		}

		_MenuLargeCollider.transform.localPosition = _MenuLargeCollider.transform.localPosition.WithY(-_GameLogic._GameScreenTransition);
	}

	private void OnInvitableFriends(List<CInvitableFriend> list)
	{
		Debug.Log("Received " + list.Count + " invitable friends.");
		if (list.Count > 0)
		{
			// Rows are ordered by name with string.CompareTo and take their index from this sorted
			// order.
			list.Sort((CInvitableFriend x, CInvitableFriend y) => { return x.Name.CompareTo(y.Name); });
			for(int i = 0; i < list.Count; i++)
			{
				CFriendItemGUI friend = CUtils.InstantiateIndexedChild<CFriendItemGUI>(_FriendGrid.transform, _FriendPrefab, i, "Friend");
				friend._Name.text = list[i].Name;
				friend._Token = list[i].InviteToken;
				// currentScheme is null until SetColorScheme runs, and in that case rows keep the
				// prefab's colours.
				if (currentScheme != null)
				{
					friend._CheckBox._CheckSprite.ChangeColor(currentScheme._Primary);
					friend._Button._PressColor = currentScheme._Primary;
					friend._Button.UpdateState();
				}
				_FriendsList.Add(friend);
			}
			Layout();
		}

		// Unsubscribing here makes the handler one-shot, even when the list is empty.
		_GameLogic._Facebook.GetInvitableFriendsEvent -= OnInvitableFriends;
	}

	private void Layout()
	{
		Debug.Log("Layouting Friend Grid");
		_FriendGrid.Layout();
		// The scroll range is taken from the negated y of the _Stop marker, read after the grid
		// layout has placed the rows.
		AdjustScrollview(_Scrollview, _ScrollviewCamera, -_Stop.transform.localPosition.y);
	}

	#region Click Events
	public void OnSelect(bool isChecked)
	{
		CAudioManager.PlayMenuClick();
		// Scans all rows instead of relying on the clicked one, so the button stays enabled while
		// any row is checked.
		foreach (CFriendItemGUI friend in _FriendsList)
		{
			if (friend._CheckBox._Checked)
			{
				EnableInviteButton(true);
				return;
			}
		}
		EnableInviteButton(false);
	}

	public void OnSelectAll()
	{
		CAudioManager.PlayMenuClick();

		if (!_FriendsList.IsNullOrEmpty())
		{
			// The label text itself holds the toggle state, so both branches must use exactly
			// these strings.
			if (_SelectAllButton._Label.text.Equals("SELECT ALL"))
			{
				foreach (CFriendItemGUI friend in _FriendsList)
				{
					// Only active rows are checked; rows hidden after an earlier invite are set
					// unchecked.
					friend._CheckBox.SetChecked(friend.gameObject.activeSelf);
				}

				_SelectAllButton._Label.text = "SELECT NONE";
				EnableInviteButton(true);
			}
			else
			{
				foreach (CFriendItemGUI friend in _FriendsList)
				{
					friend._CheckBox.SetChecked(false);
				}

				_SelectAllButton._Label.text = "SELECT ALL";
				EnableInviteButton(false);
			}
		}
	}

	public void OnInviteButton()
	{
		CAudioManager.PlayMenuClick();

		inviteTokens = new List<string>();
		foreach (CFriendItemGUI friend in _FriendsList)
		{
			if (friend._CheckBox._Checked)
			{
				inviteTokens.Add(friend._Token);
			}
		}

		// This count sets the coin payout in OnInviteFriends.
		inviteCount = inviteTokens.Count;

		_GameLogic._Facebook.InviteFriendsEvent += OnInviteFriends;
		_GameLogic._Facebook.InviteFriends(inviteTokens);

	}

	private void OnInviteFriends(bool invited)
	{
		if (invited)
		{
			int oldBank = _GameLogic._Player._InviteBank;
			// Each invited friend moves 5 coins from the bank to the player, clamped to 0..50. A
			// bank of 50 with 3 invites leaves 35 and adds 15 coins; a bank of 10 with 4 invites
			// clamps to 0 and adds only 10.
			_GameLogic._Player._InviteBank = Mathf.Clamp(_GameLogic._Player._InviteBank - inviteCount * 5, 0, 50);
			_GameLogic._Player._Coins += oldBank - _GameLogic._Player._InviteBank;
			_GameLogic.SavePlayer();
			_GameLogic._GameScreen.UpdateCoins();

			foreach (CFriendItemGUI friend in _FriendsList)
			{
				// Rows whose tokens were just sent are unchecked and hidden, and then the grid is
				// laid out again.
				if (inviteTokens.Contains(friend._Token))
				{
					friend._CheckBox.SetChecked(false);
					friend.gameObject.SetActive(false);
				}
			}
			Layout();
		}

		// The handler is removed and the achievement unlock is requested whether or not the invite
		// succeeded; UnlockAchievement itself does nothing unless the player is signed in.
		_GameLogic._Facebook.InviteFriendsEvent -= OnInviteFriends;
		_GameLogic._PlayGameService.UnlockAchievement(CPlayGameService.Achievements.IconicEvangelist);
	}

	public override void OnBack()
	{
		CAudioManager.PlayMenuClick();
		_GameLogic.FoldOutHorizontal(_GameLogic._MenuScreen);
	}
	#endregion

	#region
	public override void SetColorScheme(CColorScheme scheme)
	{
		base.SetColorScheme(scheme);

		_BackButton._NormalColor = scheme._Primary;
		_BackButton.UpdateState();
		_SelectAllButton._NormalColor = scheme._Primary;
		_SelectAllButton.UpdateState();
		_InviteFriendsButton._NormalColor = scheme._Primary;
		_InviteFriendsButton._PressColor = scheme._PressDown;
		_InviteFriendsButton.UpdateState();

		foreach (CFriendItemGUI friend in _FriendsList)
		{
			friend._Button._PressColor = scheme._Primary;
			friend._CheckBox._CheckSprite.ChangeColor(scheme._Primary);
			friend._Button.UpdateState();
		}
		// Stored so rows created later by OnInvitableFriends get the same colours.
		currentScheme = scheme;
	}
	#endregion

	private void EnableInviteButton(bool enabled)
	{
		if(enabled)
		{
			_InviteFriendsLabel.color = Color.white;
			_InviteFriendsButton.SetEnabled(true);
		}
		else
		{
			_InviteFriendsLabel.color = disabledLabelColor;
			_InviteFriendsButton.SetEnabled(false);
		}
	}
}
