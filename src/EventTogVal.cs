/// <summary>
/// A plain class that carries one public integer Index and nothing else.
/// </summary>
public class EventTogVal
{
    public int Index;
}
