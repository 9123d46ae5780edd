/*
 * Serializable InfoBase wrapper for two ranking lists, by milk and by amount; both start empty
 * rather than null, and each entry carries an index and a type.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class InfoRank : InfoBase
{
    public DataRank data = new DataRank();
}

[Serializable]
public class DataRank
{
    public List<ItemRank> milk_rank = new List<ItemRank>();
    public List<ItemRank> amount_rank = new List<ItemRank>();
}

[Serializable]
public class ItemRank : ItemBase
{
    public string head_img;
    public string user_nickname;
    public string amount;
    public string total_milk;
    public int index;
    public int type;
}
