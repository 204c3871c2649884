public class CMenuScreen : CBaseScreen
{
}
