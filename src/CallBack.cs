/// <summary>
/// Callback with no arguments, run when a step (a dialog, a login, a notice) is done.
/// </summary>
public delegate void CallBack();
