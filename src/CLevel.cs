public class CLevel
{
	public string Name;
	public string Type;
}
