/// <summary>
/// Plain data for one rank entry: win count, point value, bilingual names and rpg_Percent.
/// </summary>
public class Rank
{
    public int ID;
    public int winCount;
    public string name_Win_CN;
    public string name_Win_EN;
    public int point;
    public string name_Point_CN;
    public string name_Point_EN;
    public int rpg_Percent;
}
