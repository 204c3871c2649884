// Stand-in for the game's Facebook service: a signed-in account whose invitable friends are given by name.
using System;
using System.Collections.Generic;
using System.Linq;

public class CFacebook
{
	private Dictionary<string, string> invitableFriends = new Dictionary<string, string>();

	public bool IsLoggedIn { get; private set; }
	public event Action<List<CInvitableFriend>> GetInvitableFriendsEvent;
	public event Action<bool> InviteFriendsEvent;

	public void LogIn(IEnumerable<string> friendNames)
	{
		foreach (string name in friendNames)
			invitableFriends.Add(Guid.NewGuid().ToString(), name);
		IsLoggedIn = true;
	}

	public void GetInvitableFriends()
	{
		GetInvitableFriendsEvent?.Invoke(invitableFriends.Select(f => new CInvitableFriend { Name = f.Value, InviteToken = f.Key }).ToList());
	}

	public void InviteFriends(List<string> tokens)
	{
		int invited = tokens.Count(token => invitableFriends.Remove(token));
		Console.WriteLine("Facebook: invited " + invited + " friends");
		InviteFriendsEvent?.Invoke(invited > 0);
	}
}
