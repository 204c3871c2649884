public class CInvitableFriend
{
	public string Name;
	public string InviteToken;
}
