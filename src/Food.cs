/*
 * Plain data for one food entry: bilingual names and descriptions, normal and eaten sprites,
 * cooking times, prices, rarity and probability, and a King_of_Food link. It also has progress
 * fields for count, experience and level, and food_Level starts at 1.
 */
using UnityEngine;

public class Food
{
    public int ID;
    public string name_CN;
    public string name_EN;
    public Sprite food_Spr_Normal;
    public Sprite food_Spr_Eat;
    public int Feed_degree;
    public int money_Create;
    public int cooked_Time;
    public int cooked_bad_Time;
    public int title_ID;
    public int food_Rare;
    public float food_probability;
    public King_of_Food ko_food;
    public int money_buy;
    public int money_integral;
    public string description_CN;
    public string description_EN;

    public int food_Level = 1;
    public bool unlock;
    public int food_Count;
    public int food_TotalCount;
    public int food_Exp;
    public int level_OneExp;
    public int level_TwoExp;
    public int level_ThreeExp;
}
