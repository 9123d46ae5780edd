/*
 * Serializable InfoBase wrapper whose payload holds three long counters: tribute_box, milk and
 * add_milk.
 */
using System;

[Serializable]
public class InfoCollectTribute : InfoBase
{
    public DataCollectTribute data;
}


[Serializable]
public class DataCollectTribute
{
    public long tribute_box;
    public long milk;
    public long add_milk;
}
