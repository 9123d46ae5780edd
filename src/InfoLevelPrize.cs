/*
 * Serializable InfoBase wrapper whose payload is one prize string and a number.
 */
using System;

[Serializable]
public class LevelPrize : InfoBase
{
    public GetPrizeData data;
}

[Serializable]

public class GetPrizeData
{
    public string prize;
    public int number;
}
