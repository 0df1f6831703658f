/*
 * Holds a single icon sprite; PlayerThree references one as its fightSpr.
 */
using UnityEngine;

public class FightSpr
{
    public Sprite icon;
}
