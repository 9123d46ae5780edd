/// <summary>
/// Empty class with no members, state or behavior.
/// </summary>
public class IOSAdsUtils 
{
   
}
