using System;

/// <summary>
/// Asks GameMng to switch the game into another procedure, e.g. typeof(PdMain) after a login.
/// </summary>
public class EventProcedure
{
    public Type Procedure;
}

/// <summary>
/// A stage of the game (login, main farm) that GameMng enters and leaves.
/// </summary>
public interface IProcedure
{
    void Enter();
    void Leave();
}
