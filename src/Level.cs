/// <summary>
/// Plain numeric settings for one level, such as difficulty, serving count, several chopstick speed
/// values and several ID fields.
/// </summary>
public class Level
{
    public int ID;

    public int difficulty;
    public float advantageRatio;
    public int servingCount;
    public int rival_ID;
    public int title_ID;
    public int chop_ID;
    public float chopSpeed;
    public int foodMoveChance;
    public float chopPickSpeed;
    public float chopPickSpeed_Offset;
    public float fightClick;
    public int fightClick_Empty;
    public int miss;
    public int spFoodCount;
    public int rpg_ID;
}
