/*
 * Serializable InfoBase wrapper for a nested payload: DataBonus holds a Bonuse with current and
 * next level, percentage and progress values, a DoBonus with an active window given as start and
 * end timestamps, and top-level award amounts plus an is_begin flag.
 */
using System;

[Serializable]
public class InfoBonus : InfoBase
{
    public DataBonus data;
}

[Serializable]
public class DataBonus
{
    public Bonuse my_bonus;
    public float today_award;
    public DoBonus do_bonus;
    public int is_begin;
    public float get_award;
}

[Serializable]
public class Bonuse
{
    public float add_money;
    public long sec;
    public int bonus_level;
    public float bonus_percent;
    public int bonus_level_next;
    public float bonus_percent_next;
    public int need_invite;
    public float progress_bar;
    public int total;
}

[Serializable]
public class DoBonus
{
    public int bonus_percent;
    public float bonus_award;
    public long bonus_start_time;
    public long bonus_end_time;
}
