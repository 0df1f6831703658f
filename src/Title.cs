/*
 * Plain data for one title entry. ID defaults to 100, unlock defaults to false, and advantageGrid
 * starts as an empty list rather than null.
 */
using System.Collections.Generic;
using UnityEngine;

public class Title
{
    public string name;
    public int ID = 100;
    public TitleSpr title_Spr;
    public Taste taste;

    public float fill;
    public float fillChange;

    public string description;
    public int gold;

    public int lock_integral;
    public int buy_gold;

    public bool unlock = false;

    public List<int> advantageGrid = new List<int>();
    public int title_WinCount = 0;
}
