using UnityEngine;

/// <summary>
/// The state and moves of the ruin, the plant hunt and the death area, and the exoskeleton bag's
/// mode and choice, on "OtherData".
/// </summary>
public class Bonus : MonoBehaviour
{
    // 地底遗迹: the depth, 1 to 8, and 0 outside. UWStr holds the records of depths 1 to 7.
    public int NowPosition;
    public string[] UWStr;

    // 植物狩猎: hours passed and baits used. The leader hands out six baits.
    public int NowTime;
    public int MaxTime = 12;
    public int NowBait;
    public int MaxBait = 6;
    // The parasite beast at the current spot: 0 none, 1 red, 2 green, 3 blue plant.
    public int NowMonster;

    // 死亡区: the distance from the safe zone in km, the bosses met this run, and the suit's durability.
    public int WalkCount;
    public bool DAB1;
    public bool DAB2;
    public bool DAB3;
    public bool DAB4;
    public bool DAB5;
    public bool DAB6;
    public bool DAB7;
    public bool DAB8;
    public bool DAB9;
    public bool DAB10;
    public bool DAB11;
    public float ExploreEvent;
    public int ProtectSuit;

    // 外骨骼背包: upgrade or sell mode, the chosen slot number and a copy of that slot.
    public bool ELU;
    public bool SellExo;
    public int ChooseExo;
    public Vector4 CES;

    public void GetUWStr()
    {
        UWStr = new string[]
        {
            "记录01:第一层物资仓库，所有人员进出需登记",
            "记录02:第二层宿舍区今晚停电检修",
            "记录03:第三层实验室的样本出现异常反应",
            "记录04:第四层隔离门已封闭，禁止进入",
            "记录05:警报，寄生体突破收容",
            "记录06:与地面的通讯中断",
            "记录07:核心温度持续上升，启动紧急预案",
        };
    }

    public void NextFloor()
    {
        if (NowPosition < 8)
        {
            NowPosition += 1;
        }
    }

    public void GetNowMonster()
    {
        float a = Random.value;
        if (a < 0.25f)
        {
            NowMonster = 0;
        }
        else if (a < 0.5f)
        {
            NowMonster = 1;
        }
        else if (a < 0.75f)
        {
            NowMonster = 2;
        }
        else
        {
            NowMonster = 3;
        }
    }

    /// <summary>
    /// The explore button. Once time or bait is out it leaves the hunt. Otherwise the beast at the
    /// spot, if any, takes one bait and yields its plant, an hour passes and the next spot is rolled.
    /// </summary>
    public void NextPosition()
    {
        if (NowTime >= MaxTime || NowBait >= MaxBait)
        {
            GetComponent<InStory>().InsBlack();
            GetComponent<SetSpecialUI>().Invoke("LeavePH", 1);
        }
        else
        {
            Bag bag = GameObject.Find("PlayerData").GetComponent<Bag>();
            if (NowMonster == 1)
            {
                NowBait += 1;
                bag.RedPlant += 1;
            }
            else if (NowMonster == 2)
            {
                NowBait += 1;
                bag.GreenPlant += 1;
            }
            else if (NowMonster == 3)
            {
                NowBait += 1;
                bag.BluePlant += 1;
            }
            NowTime += 1;
            NowPosition += 1;
            GetNowMonster();
        }
    }
}
