/*
 * Serializable InfoBase wrapper whose payload is a list of level entries, each a prize string and
 * a number.
 */
using System;
using System.Collections.Generic;

[Serializable]

public class GameLevel : InfoBase
{
    public List<LevelItem> data;
}
[Serializable]
public class LevelItem : ItemBase
{
    public string prize;
    public int number;
}
