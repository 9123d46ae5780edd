/// <summary>
/// Declares two plain classes: EventBase, which is empty, and EventWechatLogin, which carries a
/// single code string.
/// </summary>
public class EventBase
{
    
}

public class EventWechatLogin
{
    public string code;
}
