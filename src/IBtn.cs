/// <summary>
/// A button's view model as the request code sees it: pressing disables the button, and whoever
/// finishes the work enables it again with SetEnable(true).
/// </summary>
public interface IBtn
{
    void SetEnable(bool b);
}
