/// <summary>
/// An empty class with no fields or methods, used only as a type.
/// </summary>
public class EventUiListRefesh
{
    
}
