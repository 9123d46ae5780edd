/*
 * Serializable InfoBase wrapper with two integer counts and a long space_time value.
 */
using System;

[Serializable]
public class ExploreNum :InfoBase
{
    public ExploreData data;
}

[Serializable]
public class ExploreData
{
    public int free_num;
    public int watch_num;
    public long space_time;
}
