using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The exoskeleton bag, five slots to a page. The instance on "PlayerData" holds the page; the
/// instances on the EXSBag panel's buttons act on their own names, like SetSpecialUI.
/// </summary>
public class SetExGearBag : MonoBehaviour
{
    GameObject UD;
    GameObject PD;
    GameObject OD;
    public int EXSBagPage = 1;

    void Start()
    {
        UD = GameObject.Find("UIdata");
        PD = GameObject.Find("PlayerData");
        OD = GameObject.Find("OtherData");
        Click();
    }

    void Update()
    {
        if (gameObject.name.StartsWith("ExoSlot"))
        {
            Vector4 Ex = GetSlotExo();
            if (Ex.x == 0)
            {
                gameObject.GetComponent<Text>().text = "空";
            }
            else
            {
                gameObject.GetComponent<Text>().text = "外骨骼 Lv." + Ex.x;
            }
        }
    }

    /// <summary>
    /// The slot number that the button ExoSlot1..ExoSlot5 stands for on the current page.
    /// </summary>
    int GetSlot()
    {
        return (PD.GetComponent<SetExGearBag>().EXSBagPage - 1) * 5 + int.Parse(gameObject.name.Substring(7));
    }

    Vector4 GetSlotExo()
    {
        return PD.GetComponent<SpecialGearBag>().ExoSkeletonSpace[GetSlot() - 1];
    }

    void Click()
    {
        if (gameObject.GetComponent<Button>() != null)
        {
            gameObject.GetComponent<Button>().onClick.AddListener(delegate
            {
                // A filled slot is chosen; the mode set when the bag was opened decides what follows.
                if (gameObject.name.StartsWith("ExoSlot") && GetSlotExo().x != 0)
                {
                    OD.GetComponent<Bonus>().ChooseExo = GetSlot();
                    OD.GetComponent<Bonus>().CES = GetSlotExo();
                    if (OD.GetComponent<Bonus>().ELU && GameObject.Find("ExoLvUp(Clone)") == null)
                    {
                        Instantiate(UD.GetComponent<UIPrefab>().ExoLvUp, GameObject.Find("1").transform);
                    }
                    else if (OD.GetComponent<Bonus>().SellExo && GameObject.Find("SellExoConfig(Clone)") == null)
                    {
                        OD.GetComponent<TalkStr>().SellExoT = "出售该外骨骼可以获得" + (100 + OD.GetComponent<Bonus>().CES.x * 4) + "份物资\n确定要出售吗？";
                        Instantiate(UD.GetComponent<UIPrefab>().SellExoConfig, GameObject.Find("1").transform);
                    }
                }

                if (gameObject.name.Equals("NextEXS") && PD.GetComponent<SetExGearBag>().EXSBagPage < 2)
                {
                    PD.GetComponent<SetExGearBag>().EXSBagPage += 1;
                }

                if (gameObject.name.Equals("LastEXS") && PD.GetComponent<SetExGearBag>().EXSBagPage > 1)
                {
                    PD.GetComponent<SetExGearBag>().EXSBagPage -= 1;
                }

                if (gameObject.name.Equals("ExitEXS"))
                {
                    OD.GetComponent<Bonus>().ELU = false;
                    OD.GetComponent<Bonus>().SellExo = false;
                    if (GameObject.Find("EXSBag(Clone)") != null)
                    {
                        Destroy(GameObject.Find("EXSBag(Clone)"));
                    }
                }
            });
        }
    }
}
