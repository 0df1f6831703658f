using UnityEngine;

/// <summary>
/// Holds one text value per rarity tier, N, R, SR and SSR.
/// </summary>
public struct FoodLevel// 关卡数据转换
{
    public string N;
    public string R;
    public string SR;
    public string SSR;
}
/// <summary>
/// The names are used as sound keys, so renaming or reordering can change which clip is played.
/// </summary>
public enum MusicType
{
    MainTitle,// 主城
    InGame,// 单人
    Click,// 按钮点击
    CountDown,// 倒数
    Win,// 我方胜利
    Fail,// 敌方胜利
    Over,// 比赛通用结束
    Unlock,// 开箱
    Extend0,// 蛋糕
    Extend1,// 布朗尼
    Clip0,// 背景切出音0
    Clip1,// 背景切出音1
    Chew,// 合理咀嚼
    Combo,// 连击
    Splash,// 撒汤
    Hot,// 高温
    Mush,// 捏碎食物
    Hit,// 接收一个垃圾食物
    Spark,// 贴图零碎的闪光音效的问题，建议用原版的尖锐音
    Burpe,// 打嗝
    Serving,// 放食物大份
}
/// <summary>
/// Each name mirrors a field of SettingsInfo. Keep the two in step when adding settings.
/// </summary>
public enum SettingsEnum 
{
    Fight_Time,// 对战时长
    Food_Time,// 食物生成参数
    GridNum,// 在对战时食物的形态
    Gold,// 对胜利的奖励
    Difficulty,// AI电脑见垃圾食物操作缓速 操作概率
    AIspeed,
    AIprobability,
    Integral_Win,// 增加点数
    Integral_Failure,// 减少点数
    Integral_Create,// 增加点数
    Serving_Max,// 上菜碗数 范围
    Serving_Min,
    Serving_Time,// 出菜时间     
    AD_gold,// 广告所加金币数量
    win_gold,// 胜利获得奖励
    combo1_Bonus,// 加分
    combo2_Bonus,
    combo3_Bonus,

}
/// <summary>
/// Match settings. The time fields are floats and the counts, rewards and points are ints.
/// </summary>
public struct SettingsInfo 
{

    public float Fight_Time;
    public float Food_Time;
    public int GridNum;
    public int Gold;
    public float Difficulty;
    public float AIspeed;
    public float AIprobability;
    public int Integral_Win;
    public int Integral_Failure;
    public int Integral_Create;
    public int Serving_Max;
    public int Serving_Min;
    public float Serving_Time;
    public int AD_gold;
    public int win_gold;
    public int combo1_Bonus;
    public int combo2_Bonus;
    public int combo3_Bonus;
}
