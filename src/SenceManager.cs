using UnityEngine;

public class SenceManager
{
    public const int NoSence = 0;//没有场景
    public const int Bag = 1;//我的背包
    public const int Gun = 2;//枪械
    public const int Melee = 3;//冷兵器
    public const int Suppiles = 4;//补给品
    public const int Throw = 5;//投掷物
    public const int Map = 6;//地图

    /// <summary>
    /// Current open menu screen, one of the constants above. It starts at NoSence.
    /// </summary>
    public static int CurrentSence = NoSence;
}
