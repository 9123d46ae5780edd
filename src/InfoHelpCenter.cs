/*
 * Serializable InfoBase wrapper whose payload is a list of title and body entries.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class HelpCenter : InfoBase
{
    public List<HelpItem> data;
}

[Serializable]
public class HelpItem : ItemBase
{
    public string title;
    public string body;
}
