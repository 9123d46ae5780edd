namespace QFramework.Example
{
    public class UiGameMainData : UIPanelData
    {
    }
}
