/// <summary>
/// Debug helper of the special battle; the manager only keeps a field of it.
/// </summary>
public class SPDebug
{
}
