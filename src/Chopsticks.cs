/*
 * Plain data for one chopsticks entry, plus ChopsticksSpr, which pairs that entry's icon sprite
 * with its main sprite; neither class has any behaviour.
 */
using UnityEngine;

public class Chopsticks
{
    public int ID;
    public string name_CN;
    public string name_EN;

    public ChopsticksSpr spr;
    public float speed;
    public float pick;
    public int beat;
    public float fightBonus = 0;
    public int gold;

    public string description_CN;
    public string description_EN;

    public int lock_integral;
    public int buy_gold;

    public bool unlock = true;
    public bool unlockCondition = true;
    public int chop_WinCount = 0;
}

public class ChopsticksSpr
{
    public Sprite icon;
    public Sprite spr;
}
