public interface IContextScreen
{
	CBaseScreen _FromScreen { get; set; }
}
