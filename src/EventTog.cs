/// <summary>
/// EventTog carries one integer Index, and EventTogTribute inherits it without adding members.
/// </summary>
public class EventTog
{
    public int Index;
}

public class EventTogTribute : EventTog
{
    
}
