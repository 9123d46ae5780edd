/*
 * Serializable InfoBase wrapper whose payload is a single url string.
 */
using System;

[Serializable]
public class InfoH5Task : InfoBase
{
    public DataH5Task data;
}

[Serializable]
public class DataH5Task
{
    public string url;
}
