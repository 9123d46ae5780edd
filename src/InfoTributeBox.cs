/*
 * Serializable InfoBase wrapper with tribute_box, milk and add_milk typed as int, unlike the long
 * fields of DataCollectTribute.
 */
using System;

[Serializable]
public class ReceiveTribute : InfoBase
{
    public ReceiveTributeData data;
}

[Serializable]
public class ReceiveTributeData
{
    public int tribute_box;
    public int milk;
    public int add_milk;
}
