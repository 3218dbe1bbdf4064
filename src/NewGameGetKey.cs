/*
 * Builds gear values for a player's exoskeleton slots from a pseudo-random key. On the first frame
 * the key is zero, so Update calls GetKey, which seeds it from a fixed vector and then repeatedly
 * scrambles it a random number of times. CreateExo finds the first empty entry in the
 * SpecialGearBag slot list and stores a result of MakeSpecialGear in the matching EXS field.
 * MakeSpecialGear reads the key into a gear vector and text fields, then advances the key, so each
 * call yields different gear.
 */
using UnityEngine;
using UnityEngine.UI;

public class NewGameGetKey : MonoBehaviour
{
    /// <summary>
    /// Assigned in Start by looking up scene objects by name; CreateExo and MakeSpecialGear depend
    /// on these lookups having succeeded.
    /// </summary>
    GameObject OD;
    GameObject PD;
    GameObject UD;

    public Vector3 Key;
    float x;
    float y;
    float z;

    /// <summary>
    /// Reused on every call; because Vector4 is a struct, each return hands out a copy, so earlier
    /// results are unaffected.
    /// </summary>
    Vector4 TestGear;

    /// <summary>
    /// Running tallies of which band each key component fell into, incremented only by
    /// MakeSpecialGear and never reset here.
    /// </summary>
    int Xone,Xtwo,Xthree,Xfour;
    int Yone,Ytwo,Ythree,Yfour;
    int Zone,Ztwo,Zthree,Zfour;

    string Type;
    string Property1;
    string Property2;

    float R;
    int Time;
    
    void Start()
    {
        OD = GameObject.Find("OtherData");
        PD = GameObject.Find("PlayerData");
        UD = GameObject.Find("UIdata");
        Click();
    }

    
    void Update()
    {
        // Key starts as all zero, so the first Update generates it; afterwards it is nonzero and
        // this stays idle.
        if(Key.x == 0 && Key.y == 0 && Key.z == 0)
        {
            GetKey();
        }
    }
    //创造机械外骨骼
    public void CreateExo()
    {
        int i = 0;
        // i is the 1-based slot number; the first all-zero slot gets the new gear, e.g. slots 1–3
        // filled and slot 4 empty writes EXS4.
        foreach(Vector4 Ex in this.PD.GetComponent<SpecialGearBag>().ExoSkeletonSpace)
        {
            i++;
            if(Ex.x == 0 && Ex.y == 0 && Ex.z == 0 && Ex.w == 0)
            {
                if(i==1)
                    {
                        PD.GetComponent<SpecialGearBag>().EXS1 = MakeSpecialGear();
                    break;
                    }
                else if(i==2)
                    {
                        PD.GetComponent<SpecialGearBag>().EXS2 = MakeSpecialGear();
                        break;
                    }
                else if(i==3)
                    {
                        PD.GetComponent<SpecialGearBag>().EXS3 = MakeSpecialGear();
                        break;
                    }
                else if(i==4)
                    {
                        PD.GetComponent<SpecialGearBag>().EXS4 = MakeSpecialGear();
                        break;
                    }
                else if(i==5)
                    {
                        PD.GetComponent<SpecialGearBag>().EXS5 = MakeSpecialGear();
                        break;
                    }
                else if(i==6)
                    {
                        PD.GetComponent<SpecialGearBag>().EXS6 = MakeSpecialGear();
                        break;
                    }
                else if(i==7)
                    {
                        PD.GetComponent<SpecialGearBag>().EXS7 = MakeSpecialGear();
                        break;
                    }
                else if(i==8)
                    {
                        PD.GetComponent<SpecialGearBag>().EXS8 = MakeSpecialGear();
                        break;
                    }
                else if(i==9)
                    {
                        PD.GetComponent<SpecialGearBag>().EXS9 = MakeSpecialGear();
                        break;
                    }
                else if(i==10)
                    {
                        PD.GetComponent<SpecialGearBag>().EXS10 = MakeSpecialGear();
                        break;
                    }
                else if (i>=10)
                {
                    OD.GetComponent<TalkStr>().Warning = "背包装不下了";
                    Instantiate(UD.GetComponent<UIPrefab>().Warning, GameObject.Find("1").transform);
                    break;
                }
            }
            else
            {
                // A filled slot at position ten or later ends the search with the full-bag
                // warning.
                if (i>=10)
                {
                    OD.GetComponent<TalkStr>().Warning = "背包装不下了";
                    Instantiate(UD.GetComponent<UIPrefab>().Warning, GameObject.Find("1").transform);
                    break;
                }
            }
            Debug.Log(i);
        }
    }

    //生成钥匙
    void GetKey()
    {
        // Random.value lies in [0,1], so R lies in [0,10] and the loop bound (R+1)^5 ranges from 1
        // to 161051.
        R = Random.value*10 ;
        
        Key = new Vector3(2.1f,4.5f,3.2f); Time = 0;
        // Time is incremented here and again inside ChanKey2, so each pass adds 2; with R = 1 the
        // bound is 32 and ChanKey2 runs 16 times.
        while(Time < Mathf.Pow(R + 1 ,5))
        {
            Time++;
            ChanKey2();
        }
        
    }

    void ChanKey2()
    {
        // Each component is multiplied by 1.999 and brought back down by 10 when it exceeds 10, so
        // values that start in (0,10] stay there: 2.1 → 4.1979, 4.5 → 8.9955, and 8.9955 → 17.982
        // → 7.982.
        x = Key.x * 1.999f;
        y = Key.y * 1.999f;
        z = Key.z * 1.999f;
        if (x > 10)
        {
            x = x - 10;
        }
        if (y > 10)
        {
            y = y - 10;
        }
        if (z > 10)
        {
            z = z - 10;
        }
        this.Key.x = x; this.Key.y = y; this.Key.z = z; Time++;
    }
    /// <summary>
    /// Same step as ChanKey2, but without touching Time, so it can be called outside the
    /// key-generation loop.
    /// </summary>
    void ChanKey()
    {
        x = Key.x  * 1.999f ;
        y = Key.y  * 1.999f ;
        z = Key.z  * 1.999f ;
        if (x > 10)
        {
            x = x - 10 ;
        }
        if (y > 10)
        {
            y = y - 10 ;
        }
        if (z > 10)
        {
            z = z - 10 ;
        }
        this.Key.x = x; this.Key.y = y; this.Key.z = z; 
    }

    //制作专属武器
    Vector4 MakeSpecialGear()
    {
        TestGear.x = 1; TestGear.z = this.Key.x; TestGear.w = this.Key.y;
        // The key's x value is split into six bands about 1.66 wide, and the band number becomes
        // the gear type in TestGear.y.
        if (this.Key.x <= 1.66f)
        {
            TestGear.y = 1;
            Xone = Xone + 1;
        }
        else if (Key.x <= 3.33f)
        {
            TestGear.y = 2;
            Xtwo = Xtwo + 1;
        }
        else if (Key.x <= 5)
        {
            TestGear.y = 3;
            Xthree = Xthree + 1;
        }
        else if (Key.x <= 6.66f)
        {
            TestGear.y = 4;
            Xone = Xone + 1;
        }
        else if (Key.x <= 8.33f)
        {
            TestGear.y = 5;
            Xtwo = Xtwo + 1 ;
        }
        else
        {
            TestGear.y = 6;
            Xthree = Xthree + 1;
        }

        // The y and z components are only tallied into four quarter bands; they do not affect the
        // returned vector.
        if (Key.y <= 2.5)
        {
            Yone = Yone + 1;
        }
        else if (Key.y <= 5)
        {
            Ytwo = Ytwo + 1;
        }
        else if(Key.y <= 7.5)
        {
            Ythree = Ythree + 1;
        }
        else
        {
            Yfour = Yfour + 1 ;
        }
        
        if (Key.z<= 2.5)
        {
            Zone = Zone + 1;
        }
        else if (Key.z <= 5)
        {
            Ztwo = Ztwo + 1;
        }
        else if (Key.z <= 7.5)
        {
            Zthree = Zthree + 1;
        }
        else
        {
            Zfour = Zfour + 1 ;
        }
        
        if(TestGear.y == 1)
        {
            Type = "突击的";
            // Stats scale with Key.x: for x = 4.1979 (type 3), base attack is 1+0.2099 = 1.2099
            // and crit damage is ceil(1.2099*40) = 49%.
            Property1 = "基础攻击 " + (1+TestGear.z*0.05f) ;
            Property2 = "暴击率 " + Mathf.Ceil((1+TestGear.z*0.05f)*20) + "%";
        }
        else if (TestGear.y == 2)
        {
            Type = "狂暴的";
            Property1 =  "暴击率 " + Mathf.Ceil((1+TestGear.z*0.05f)*20) + "%";
            Property2 = "暴击伤害 " + Mathf.Ceil((1+TestGear.z*0.05f)*40) + "%" ;
        }
        else if (TestGear.y == 3)
        {
            Type = "致命的";
            Property1 = "基础攻击 " + (1+TestGear.z*0.05f) ;
            Property2 = "暴击伤害 " + Mathf.Ceil((1+TestGear.z*0.05f)*40) + "%" ;
        }
        else if (TestGear.y == 4)
        {
            Type = "平衡的";
            Property1 = "基础攻击 " + (1+TestGear.z*0.05f) ;
            Property2 = "基础防御 "  + (1+TestGear.z*0.05f);
        }
        else if (TestGear.y == 5)
        {
            Type = "稳定的";
            Property1 = "暴击率 " + Mathf.Ceil((1+TestGear.z*0.05f)*20) + "%";
            Property2 = "基础防御 "+ (1+TestGear.z*0.05f) ;
        }
        else if (TestGear.y == 6)
        {
            Type = "偏激的";
            Property1 = "暴击伤害 " + Mathf.Ceil((1+TestGear.z*0.05f)*40) + "%";
            Property2 = "基础防御 "+ (1+TestGear.z*0.05f) ;
        }
        // Advancing the key after building the gear makes consecutive calls return different
        // values.
        ChanKey();
        return TestGear;
    }

    void Click()
    {
        if(this.gameObject.GetComponent<Button>() != null)
        {
            // The listener is attached only if a Button exists, and it acts only on the object
            // named "Test"; its result is discarded, but the key and the tallies still advance.
            this.gameObject.GetComponent<Button>().onClick.AddListener(() =>  
            {
                if(this.gameObject.name.Equals("Test"))
                {
                    MakeSpecialGear();
                }
            });
        }
    }
}
