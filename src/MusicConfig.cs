/*
 * Serializable pair of on/off sound switches; bgm starts on and effect starts off.
 */
using System;

[Serializable]
public class MusicConfig
{
    public int bgm=1;    //0为关闭，1为开
    public int effect;   //0为关闭，1为开
}
