using UnityEngine;

/// <summary>
/// The enemy of a fight, on "OtherData": 501 to 506 by distance, bosses 511 to 520.
/// </summary>
public class Enemy : MonoBehaviour
{
    public int BEnemy;
    public string Ename;
    public int EHP;
    public int DropWA;
    public int Debuff;
    // The enemy's action for its coming round: 1 attack, 2 defend, 3 its skill.
    public int EAction;

    string[] Names = { "变异野狗", "腐化乌鸦", "寄生野狼", "死毒蜥蜴", "畸变巨熊", "噬骨蝎" };
    int[] HPs = { 100, 130, 200, 250, 350, 400 };
    string[] BossNames = { "腐化狼王", "蜥蜴之母", "畸变熊王", "噬骨蝎后", "寄生巨蟒", "钢甲犀牛", "深渊蠕虫", "黑血巨人", "死亡区守卫", "死亡区之主" };
    int[] BossHPs = { 600, 800, 1000, 1200, 1500, 1800, 2100, 2500, 3000, 4000 };

    public void GetEStatus()
    {
        if (BEnemy >= 501 && BEnemy <= 506)
        {
            Ename = Names[BEnemy - 501];
            EHP = HPs[BEnemy - 501];
        }
        else if (BEnemy >= 511 && BEnemy <= 520)
        {
            Ename = BossNames[BEnemy - 511];
            EHP = BossHPs[BEnemy - 511];
        }
    }

    public void GetAction()
    {
        float a = Random.value;
        if (a < 0.6f)
        {
            EAction = 1;
        }
        else if (a < 0.85f)
        {
            EAction = 2;
        }
        else
        {
            EAction = 3;
        }
    }
}
