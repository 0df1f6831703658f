/// <summary>
/// Plain data for one character entry: bilingual names and descriptions, FightSpr, Taste and
/// King_of_Food references, move and pick speeds, unlock costs and conditions, and progress fields.
/// avatar_Level starts at 1 and unlock starts true. Nine per-level experience thresholds sit beside
/// winExp and loseExp, but nothing here applies them.
/// </summary>
public class PlayerThree 
{
    public int ID;
    public bool unlock = true;
    public string name_CN;
    public string name_EN;
    public float Feed_degree;
    public FightSpr fightSpr;
    public Taste taste;
    public int tasteCreate;
    public King_of_Food kingof;
    public int kindCreate;
    public int missSp;
    public float moveSpeed;
    public float pickSpeed;
    public int gold;
    public string description_CN;
    public string description_EN;

    public int integral;
    public int unlockGold;
    public int unlockFoodId;
    public int unlockFoodNum;
    public bool unlockCondition;

    public int avatar_Level = 1;
    public int avatar_Exp;
    public int winExp;
    public int loseExp;
    public int level_OneExp;
    public int level_TwoExp;
    public int level_ThreeExp;
    public int level_FourExp;
    public int level_FiveExp;
    public int level_SixExp;
    public int level_SevenExp;
    public int level_EightExp;
    public int level_NineExp;
}
