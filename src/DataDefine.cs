/// <summary>
/// DataDefine is empty, and DataUser holds counters for energy, coin, milk, glass and speed, each
/// with a preset starting value.
/// </summary>
public class DataDefine
{
   
}

public class DataUser
{
    public int Energy = 0;
    public int Coin = 12345;
    public int Milk = 12345;
    public int Glass = 12345;
    public float Speed = 1;
    
}
