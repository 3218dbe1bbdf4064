/*
 * Runs a set of UI buttons and labels whose behaviour is chosen entirely by the GameObject's own
 * name. One instance of this script sits on each element, and each click dispatches by name to
 * open or close panels, spend or grant bag resources, or schedule an area change one second after
 * InStory.InsBlack. Every frame it copies the layout scale from UIdata, sets the element's
 * RectTransform offsets, text and interactable state by name, and runs a death check while a
 * DeathArea clone exists. The ticket price CYPrice is always read and written on the OtherData
 * object's own SetSpecialUI, so every instance shares one value. Delayed steps run through Invoke
 * with string method names, so those private methods must keep their exact names.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class SetSpecialUI : MonoBehaviour
{
    /// <summary>
    /// Object named "UIdata", found once in Start. It supplies every prefab instantiated here
    /// through UIPrefab, and the W and H scale values through UIdata.
    /// </summary>
    GameObject UD;
    /// <summary>
    /// Object named "PlayerData". The Bag, PlayerData, SpecialGearBag, ExGear, BagDetail and
    /// SetExGearBag components that the click branches read and change live on it.
    /// </summary>
    GameObject PD;
    GameObject SD;
    /// <summary>
    /// Object named "OtherData". The Bonus, TalkStr, InStory, Enemy, Battle, NewGameGetKey and
    /// SetGameMenu state live on it, as does the SetSpecialUI whose CYPrice serves as the one
    /// shared ticket price.
    /// </summary>
    GameObject OD;
    /// <summary>
    /// GetScreenSize refreshes H and W from UIdata every frame. In SetSizeAndColorByName, W
    /// multiplies the horizontal offsets and H the vertical ones, so layout follows any change in
    /// those values on the next frame.
    /// </summary>
    private float H;
    private float W;
    /// <summary>
    /// Only the copy on the OtherData object is used by this class, so the value on other elements
    /// is never consulted. A shared value of 0 means no price has been drawn yet, and Update then
    /// calls GetCYPrice, which keeps it between 100 and 500 inclusive.
    /// </summary>
    public int CYPrice;

    /// <summary>
    /// The shared objects must be found before the click listener is registered, because every
    /// branch of the listener dereferences UD, PD or OD. GameObject.Find returns null for a name
    /// that is not in the scene at this moment, and later calls would then throw.
    /// </summary>
    void Start()
    {
        UD = GameObject.Find("UIdata");
        PD = GameObject.Find("PlayerData");
        SD = GameObject.Find("SaveData");
        OD = GameObject.Find("OtherData");

        Click();
    }

    /// <summary>
    /// Each frame runs in this order. It draws a price if the shared one is still 0, checks for
    /// death, refreshes W and H, and then applies layout and text using the fresh scale.
    /// </summary>
    void Update()
    {
        // Every instance performs this check against the shared component. The first Update on any
        // element after the price is 0 fills it, and InPlantHunt redraws it directly after a
        // payment.
        if (OD.GetComponent<SetSpecialUI>().CYPrice == 0)
        {
            GetCYPrice();
        }
        Death();
        // GetScreenSize must run before SetSizeAndColorByName, so the offsets computed this frame
        // use this frame's W and H rather than the previous values.
        GetScreenSize();
        SetSizeAndColorByName();
    }

    /// <summary>
    /// Only elements with a Button get a listener; text-only elements are handled by
    /// SetSizeAndColorByName alone. The listener tests the name against every case with separate
    /// ifs rather than else-if, so a match does not stop the later tests. Each branch compares
    /// against a different literal name.
    /// </summary>
    void Click()
    {
        if (gameObject.GetComponent<Button>() != null)
        {
            // The delegate reads gameObject.name when the click happens, not when the listener is
            // registered. Renaming the object at runtime therefore changes which branch fires.
            gameObject.GetComponent<Button>().onClick.AddListener(delegate
            {
                if (gameObject.name.Equals("WalkUW"))
                {
                    // Walking a floor in this area is handled entirely by Bonus.NextFloor. There
                    // is no fade or delay, unlike the exit branch below.
                    OD.GetComponent<Bonus>().NextFloor();
                }

                if (gameObject.name.Equals("ExitUW"))
                {
                    // InsBlack is called first, and the state change runs one second later through
                    // Invoke. Every branch that changes area follows this order, so the new state
                    // is applied after the InsBlack call, not at the moment of the click.
                    OD.GetComponent<InStory>().InsBlack();
                    Invoke("LeaveUW", 1);
                }

                // Unity names a prefab instance after the prefab with a "(Clone)" suffix. This
                // Find therefore keeps a second Status menu from opening only as long as the
                // prefab stays named StatusMenu.
                if (gameObject.name.Equals("StatusUW") && GameObject.Find("StatusMenu(Clone)") == null)
                {
                    // Every panel created here is parented under the object named "1". If that
                    // object is absent, Find returns null and the .transform access throws.
                    Instantiate(UD.GetComponent<UIPrefab>().Status, GameObject.Find("1").transform);
                }

                if (gameObject.name.Equals("BagUW") && GameObject.Find("BagDetail(Clone)") == null)
                {
                    Instantiate(UD.GetComponent<UIPrefab>().SelectBag, GameObject.Find("1").transform);
                    // The page count is refreshed after the bag panel is created, so the call runs
                    // with the new BagDetail clone already in the scene.
                    PD.GetComponent<BagDetail>().GetMaxPageByButton();
                }

                if (gameObject.name.Equals("SkillUW") && GameObject.Find("SkillMenu(Clone)") == null)
                {
                    Instantiate(UD.GetComponent<UIPrefab>().SkillMenu, GameObject.Find("1").transform);
                }

                if (gameObject.name.Equals("InUW"))
                {
                    OD.GetComponent<InStory>().InsBlack();
                    Invoke("InUW", 1);
                }

                if (gameObject.name.Equals("NinUW"))
                {
                    OD.GetComponent<InStory>().InsBlack();
                    // Declining the underground prompt still calls InsBlack, then destroys the
                    // prompt at once rather than after a delay.
                    if (GameObject.Find("InUnderWorld(Clone)") != null)
                    {
                        Destroy(GameObject.Find("InUnderWorld(Clone)"));
                    }
                }
                
                if (gameObject.name.Equals("WalkPH"))
                {
                    // Walking in this area goes through Bonus.NextPosition. The WalkPH label
                    // switches between explore and leave texts in SetSizeAndColorByName, but the
                    // click always calls the same method.
                    OD.GetComponent<Bonus>().NextPosition();
                }
                
                if (gameObject.name.Equals("ExitPH"))
                {
                    OD.GetComponent<InStory>().InsBlack();
                    Invoke("LeavePH", 1);
                }
                
                if (gameObject.name.Equals("StatusPH") && GameObject.Find("StatusMenu(Clone)") == null)
                {
                    Instantiate(UD.GetComponent<UIPrefab>().Status, GameObject.Find("1").transform);
                }

                if (gameObject.name.Equals("BagPH") && GameObject.Find("BagDetail(Clone)") == null)
                {
                    Instantiate(UD.GetComponent<UIPrefab>().SelectBag, GameObject.Find("1").transform);
                    PD.GetComponent<BagDetail>().GetMaxPageByButton();
                }
                
                if (gameObject.name.Equals("SkillPH") && GameObject.Find("SkillMenu(Clone)") == null)
                {
                    Instantiate(UD.GetComponent<UIPrefab>().SkillMenu, GameObject.Find("1").transform);
                }
                
                
                if (gameObject.name.Equals("WalkDA"))
                {
                    // Every Death Area action, whether walking, exploring or going back, schedules
                    // a BlackBlood tick together with the action itself, both after the same
                    // one-second delay. Each of these actions therefore costs poison.
                    OD.GetComponent<InStory>().InsBlack();
                    Invoke("BlackBlood", 1);
                    Invoke("DeathAreaWalk", 1);
                }
                
                if (gameObject.name.Equals("ExploreDA"))
                {
                    OD.GetComponent<InStory>().InsBlack();
                    Invoke("BlackBlood", 1);
                    Invoke("DeathAreaExplore", 1);
                }
                
                if (gameObject.name.Equals("ExitDA"))
                {
                    OD.GetComponent<InStory>().InsBlack();
                    Invoke("BlackBlood", 1);
                    Invoke("DABack", 1);
                }
                
                if (gameObject.name.Equals("StatusDA") && GameObject.Find("StatusMenu(Clone)") == null)
                {
                    Instantiate(UD.GetComponent<UIPrefab>().Status, GameObject.Find("1").transform);
                }
            
                if (gameObject.name.Equals("BagDA") && GameObject.Find("BagDetail(Clone)") == null)
                {
                    Instantiate(UD.GetComponent<UIPrefab>().SelectBag, GameObject.Find("1").transform);
                    PD.GetComponent<BagDetail>().GetMaxPageByButton();
                }
                
                if (gameObject.name.Equals("SkillDA") && GameObject.Find("SkillMenu(Clone)") == null)
                {
                    Instantiate(UD.GetComponent<UIPrefab>().SkillMenu, GameObject.Find("1").transform);
                }
                
                if (gameObject.name.Equals("InEA"))
                {
                    // Food must strictly exceed the shared price. With a price of 300, Food 300
                    // shows the warning and Food 301 proceeds. Only the check happens here; the
                    // Food is deducted in InPlantHunt after the delay.
                    if (PD.GetComponent<Bag>().Food > OD.GetComponent<SetSpecialUI>().CYPrice)
                    {
                        OD.GetComponent<InStory>().InsBlack();
                        Invoke("InPlantHunt", 1);
                    }
                    else
                    {
                        // The message is stored on TalkStr before the Warning panel is created.
                        // Every warning branch in this listener uses this same order.
                        OD.GetComponent<TalkStr>().Warning = "小哥，你的物资不够啊";
                        Instantiate(UD.GetComponent<UIPrefab>().Warning, GameObject.Find("1").transform);
                    }
                }

                if (gameObject.name.Equals("NinEA") && GameObject.Find("InExArea(Clone)") != null)
                {
                    Destroy(GameObject.Find("InExArea(Clone)"));
                }
                
                if (gameObject.name.Equals("InDA"))
                {
                    OD.GetComponent<InStory>().InsBlack();
                    // GetInDA resets the run state and creates the DeathArea panel, while InDA
                    // shows the one-time briefing and closes the entry prompt. Both are scheduled
                    // for the same second.
                    Invoke("GetInDA", 1);
                    Invoke("InDA", 1);
                }
                
                if (gameObject.name.Equals("NinDA") && GameObject.Find("InDeathArea(Clone)") != null)
                {
                    Destroy(GameObject.Find("InDeathArea(Clone)"));
                }
                
                if (gameObject.name.Equals("BPS"))
                {
                    Instantiate(UD.GetComponent<UIPrefab>().BuyPS, GameObject.Find("1").transform);
                }

                if (gameObject.name.Equals("CreateSerum"))
                {
                    Instantiate(UD.GetComponent<UIPrefab>().CreateSerum, GameObject.Find("1").transform);
                }
                
                if (gameObject.name.Equals("CreateExo"))
                {
                    Instantiate(UD.GetComponent<UIPrefab>().CreateExo, GameObject.Find("1").transform);
                }
                
                if (gameObject.name.Equals("ExoLvUp"))
                {
                    // The exoskeleton bag opens at page 1 with Bonus.ELU set. The SellExo branch
                    // opens the same prefab but sets Bonus.SellExo instead.
                    PD.GetComponent<SetExGearBag>().EXSBagPage = 1;
                    OD.GetComponent<Bonus>().ELU = true;
                    Instantiate(UD.GetComponent<UIPrefab>().ExoskeletonBag, GameObject.Find("1").transform);
                }
                
                if (gameObject.name.Equals("ExitBDAI") && GameObject.Find("BuyDAItem(Clone)") != null)
                {
                    Destroy(GameObject.Find("BuyDAItem(Clone)"));
                }
                
                if (gameObject.name.Equals("BuyAndSell") && GameObject.Find("DeathShop(Clone)") == null)
                {
                    Instantiate(UD.GetComponent<UIPrefab>().DeathShop, GameObject.Find("1").transform);
                }
                
                if (gameObject.name.Equals("ExitDeS") && GameObject.Find("DeathShop(Clone)") != null)
                {
                    Destroy(GameObject.Find("DeathShop(Clone)"));
                }

                if (gameObject.name.Equals("SellExo"))
                {
                    PD.GetComponent<SetExGearBag>().EXSBagPage = 1;
                    OD.GetComponent<Bonus>().SellExo = true;
                    // Unlike the level-up branch, selling refuses to open a second EXSBag clone.
                    // The page and flag are still reset even when the bag is already open.
                    if (GameObject.Find("EXSBag(Clone)") == null)
                    {
                        Instantiate(UD.GetComponent<UIPrefab>().ExoskeletonBag, GameObject.Find("1").transform);
                    }
                    
                }

                if (gameObject.name.Equals("BDRecovery") && GameObject.Find("BDRecovery(Clone)") == null)
                {
                    Instantiate(UD.GetComponent<UIPrefab>().BDRecovery, GameObject.Find("1").transform);
                }
                
                if (gameObject.name.Equals("Recovery"))
                {
                    // The Food check comes first, so a player with no BlackBlood and under 500
                    // Food sees the Food warning rather than the no-need message. With Food 500
                    // and BlackBlood 12, Food becomes 0 and BlackBlood becomes 0.
                    if (PD.GetComponent<Bag>().Food >= 500)
                    {
                        if (PD.GetComponent<PlayerData>().BlackBlood > 0)
                        {
                            PD.GetComponent<Bag>().Food -= 500;
                            PD.GetComponent<PlayerData>().BlackBlood = 0;
                        }
                        else
                        {
                            OD.GetComponent<TalkStr>().Warning = "你不需要治疗";
                            Instantiate(UD.GetComponent<UIPrefab>().Warning, GameObject.Find("1").transform);
                        }
                    }
                    else
                    {
                        OD.GetComponent<TalkStr>().Warning = "你物资不够啊";
                        Instantiate(UD.GetComponent<UIPrefab>().Warning, GameObject.Find("1").transform);
                    }
                }
                
                if (gameObject.name.Equals("NRecovery") && GameObject.Find("BDRecovery(Clone)") != null)
                {
                    Destroy(GameObject.Find("BDRecovery(Clone)"));
                }

                if (gameObject.name.Equals("ConfigSE"))
                {
                    // If the exoskeleton being sold is the equipped one, the equipped slot is set
                    // to 0 before its data is wiped.
                    if (OD.GetComponent<Bonus>().ChooseExo == PD.GetComponent<ExGear>().NowEquipExoskeleton)
                    {
                        PD.GetComponent<ExGear>().NowEquipExoskeleton = 0;
                    }

                    // Slot ChooseExo (1 to 10) pays 100 plus 4 times its x component in Food and
                    // is then zeroed. For x = 7, Food rises by 128. A ChooseExo outside 1 to 10
                    // matches no branch, but the confirm panel below still closes.
                    if (OD.GetComponent<Bonus>().ChooseExo == 1)
                    {
                        // The cast truncates toward zero, so a fractional x such as 2.6 gives
                        // (int)110.4 = 110.
                        PD.GetComponent<Bag>().Food += (int)(100 + PD.GetComponent<SpecialGearBag>().EXS1.x * 4);
                        PD.GetComponent<SpecialGearBag>().EXS1 = new Vector4(0, 0, 0, 0);
                    }
                    else if (OD.GetComponent<Bonus>().ChooseExo == 2)
                    {
                        PD.GetComponent<Bag>().Food += (int)(100 + PD.GetComponent<SpecialGearBag>().EXS2.x * 4);
                        PD.GetComponent<SpecialGearBag>().EXS2 = new Vector4(0, 0, 0, 0);
                    }
                    else if (OD.GetComponent<Bonus>().ChooseExo == 3)
                    {
                        PD.GetComponent<Bag>().Food += (int)(100 + PD.GetComponent<SpecialGearBag>().EXS3.x * 4);
                        PD.GetComponent<SpecialGearBag>().EXS3 = new Vector4(0, 0, 0, 0);
                    }
                    else if (OD.GetComponent<Bonus>().ChooseExo == 4)
                    {
                        PD.GetComponent<Bag>().Food += (int)(100 + PD.GetComponent<SpecialGearBag>().EXS4.x * 4);
                        PD.GetComponent<SpecialGearBag>().EXS4 = new Vector4(0, 0, 0, 0);
                    }
                    else if (OD.GetComponent<Bonus>().ChooseExo == 5)
                    {
                        PD.GetComponent<Bag>().Food += (int)(100 + PD.GetComponent<SpecialGearBag>().EXS5.x * 4);
                        PD.GetComponent<SpecialGearBag>().EXS5 = new Vector4(0, 0, 0, 0);
                    }
                    else if (OD.GetComponent<Bonus>().ChooseExo == 6)
                    {
                        PD.GetComponent<Bag>().Food += (int)(100 + PD.GetComponent<SpecialGearBag>().EXS6.x * 4);
                        PD.GetComponent<SpecialGearBag>().EXS6 = new Vector4(0, 0, 0, 0);
                    }
                    else if (OD.GetComponent<Bonus>().ChooseExo == 7)
                    {
                        PD.GetComponent<Bag>().Food += (int)(100 + PD.GetComponent<SpecialGearBag>().EXS7.x * 4);
                        PD.GetComponent<SpecialGearBag>().EXS7 = new Vector4(0, 0, 0, 0);
                    }
                    else if (OD.GetComponent<Bonus>().ChooseExo == 8)
                    {
                        PD.GetComponent<Bag>().Food += (int)(100 + PD.GetComponent<SpecialGearBag>().EXS8.x * 4);
                        PD.GetComponent<SpecialGearBag>().EXS8 = new Vector4(0, 0, 0, 0);
                    }
                    else if (OD.GetComponent<Bonus>().ChooseExo == 9)
                    {
                        PD.GetComponent<Bag>().Food += (int)(100 + PD.GetComponent<SpecialGearBag>().EXS9.x * 4);
                        PD.GetComponent<SpecialGearBag>().EXS9 = new Vector4(0, 0, 0, 0);
                    }
                    else if (OD.GetComponent<Bonus>().ChooseExo == 10)
                    {
                        PD.GetComponent<Bag>().Food += (int)(100 + PD.GetComponent<SpecialGearBag>().EXS10.x * 4);
                        PD.GetComponent<SpecialGearBag>().EXS10 = new Vector4(0, 0, 0, 0);
                    }

                    if (GameObject.Find("SellExoConfig(Clone)") != null)
                    {
                        Destroy(GameObject.Find("SellExoConfig(Clone)"));
                    }
                    
                }
                
                if (gameObject.name.Equals("DONTSE") && GameObject.Find("SellExoConfig(Clone)") != null)
                {
                    Destroy(GameObject.Find("SellExoConfig(Clone)"));
                }
                
                if (gameObject.name.Equals("Make"))
                {
                    // A serum costs one each of the red, green and blue plants. All three must be
                    // at least 1, otherwise nothing is spent and the warning appears.
                    if (PD.GetComponent<Bag>().RedPlant > 0 && PD.GetComponent<Bag>().GreenPlant > 0 && PD.GetComponent<Bag>().BluePlant > 0)
                    {
                        PD.GetComponent<Bag>().Serum += 1;
                        PD.GetComponent<Bag>().RedPlant -= 1;
                        PD.GetComponent<Bag>().GreenPlant -= 1;
                        PD.GetComponent<Bag>().BluePlant -= 1;
                        if (GameObject.Find("CreateSerum(Clone)") != null)
                        {
                            Destroy(GameObject.Find("CreateSerum(Clone)"));
                        }
                    }
                    else
                    {
                        OD.GetComponent<TalkStr>().Warning = "你材料不够啊";
                        Instantiate(UD.GetComponent<UIPrefab>().Warning, GameObject.Find("1").transform);
                    }
                }
                
                if (gameObject.name.Equals("NotYet") && GameObject.Find("CreateSerum(Clone)") != null)
                {
                    Destroy(GameObject.Find("CreateSerum(Clone)"));
                }
                
                if (gameObject.name.Equals("CExo"))
                {
                    // All four materials are checked before any is spent, so a shortfall in one
                    // leaves the others untouched. CreateExo is called only after the deduction.
                    if (PD.GetComponent<Bag>().GearPiece >= 5 && PD.GetComponent<Bag>().Alloy >= 25 && PD.GetComponent<Bag>().Rubber >= 25 && PD.GetComponent<Bag>().Gear >= 25)
                    {
                        PD.GetComponent<Bag>().GearPiece -= 5;
                        PD.GetComponent<Bag>().Alloy -= 25;
                        PD.GetComponent<Bag>().Rubber -= 25;
                        PD.GetComponent<Bag>().Gear -= 25;
                        OD.GetComponent<NewGameGetKey>().CreateExo();
                        
                        if (GameObject.Find("CreateExo(Clone)") != null)
                        {
                            Destroy(GameObject.Find("CreateExo(Clone)"));
                        }
                    }
                    else
                    {
                        OD.GetComponent<TalkStr>().Warning = "你材料不够啊";
                        Instantiate(UD.GetComponent<UIPrefab>().Warning, GameObject.Find("1").transform); 
                    }
                }
                
                if (gameObject.name.Equals("NCExo") && GameObject.Find("CreateExo(Clone)") != null)
                {
                    Destroy(GameObject.Find("CreateExo(Clone)"));
                }
                
                if (gameObject.name.Equals("ELU"))
                {
                    // The cost tier comes from Bonus.CES.x. Below 20 it costs 2 GearPiece and 5
                    // each of Alloy, Rubber and Gear; below 40 it costs 3 and 8; below 50 it costs
                    // 4 and 10. For example, CES.x 25 takes the middle tier. At 50 or more no
                    // branch runs, and SetSizeAndColorByName disables the button at that point.
                    if (OD.GetComponent<Bonus>().CES.x < 20)
                    {
                        if (PD.GetComponent<Bag>().GearPiece >= 2 && PD.GetComponent<Bag>().Alloy >= 5 && PD.GetComponent<Bag>().Rubber >= 5 && PD.GetComponent<Bag>().Gear >= 5)
                        {
                            PD.GetComponent<Bag>().GearPiece -= 2;
                            PD.GetComponent<Bag>().Alloy -= 5;
                            PD.GetComponent<Bag>().Rubber -= 5;
                            PD.GetComponent<Bag>().Gear -= 5;
                            // The level rise goes to the SpecialGearBag slot chosen by ChooseExo,
                            // not to CES. CES is then cleared along with the panel.
                            LetExoLvUp();
                            
                            // ChooseExo and CES are reset only while the ExoLvUp panel exists, as
                            // part of closing it. This is the same reset the NELU cancel branch
                            // performs.
                            if (GameObject.Find("ExoLvUp(Clone)") != null)
                            {
                                OD.GetComponent<Bonus>().ChooseExo = 0;
                                OD.GetComponent<Bonus>().CES = new Vector4(0, 0, 0, 0);
                                Destroy(GameObject.Find("ExoLvUp(Clone)"));
                            }
                        }
                        else
                        {
                            OD.GetComponent<TalkStr>().Warning = "你材料不够啊";
                            Instantiate(UD.GetComponent<UIPrefab>().Warning, GameObject.Find("1").transform); 
                        }
                    }
                    else if (OD.GetComponent<Bonus>().CES.x < 40)
                    {
                        if (PD.GetComponent<Bag>().GearPiece >= 3 && PD.GetComponent<Bag>().Alloy >= 8 && PD.GetComponent<Bag>().Rubber >= 8 && PD.GetComponent<Bag>().Gear >= 8)
                        {
                            PD.GetComponent<Bag>().GearPiece -= 3;
                            PD.GetComponent<Bag>().Alloy -= 8;
                            PD.GetComponent<Bag>().Rubber -= 8;
                            PD.GetComponent<Bag>().Gear -= 8;
                            LetExoLvUp();
                            
                            if (GameObject.Find("ExoLvUp(Clone)") != null)
                            {
                                OD.GetComponent<Bonus>().ChooseExo = 0;
                                OD.GetComponent<Bonus>().CES = new Vector4(0, 0, 0, 0);
                                Destroy(GameObject.Find("ExoLvUp(Clone)"));
                            }
                        }
                        else
                        {
                            OD.GetComponent<TalkStr>().Warning = "你材料不够啊";
                            Instantiate(UD.GetComponent<UIPrefab>().Warning, GameObject.Find("1").transform); 
                        }
                    }
                    else if (OD.GetComponent<Bonus>().CES.x < 50)
                    {
                        if (PD.GetComponent<Bag>().GearPiece >= 4 && PD.GetComponent<Bag>().Alloy >= 10 && PD.GetComponent<Bag>().Rubber >= 10 && PD.GetComponent<Bag>().Gear >= 10)
                        {
                            PD.GetComponent<Bag>().GearPiece -= 4;
                            PD.GetComponent<Bag>().Alloy -= 10;
                            PD.GetComponent<Bag>().Rubber -= 10;
                            PD.GetComponent<Bag>().Gear -= 10;
                            LetExoLvUp();
                            
                            if (GameObject.Find("ExoLvUp(Clone)") != null)
                            {
                                OD.GetComponent<Bonus>().ChooseExo = 0;
                                OD.GetComponent<Bonus>().CES = new Vector4(0, 0, 0, 0);
                                Destroy(GameObject.Find("ExoLvUp(Clone)"));
                            }
                        }
                        else
                        {
                            OD.GetComponent<TalkStr>().Warning = "你材料不够啊";
                            Instantiate(UD.GetComponent<UIPrefab>().Warning, GameObject.Find("1").transform); 
                        }
                    }
                }
                
                if (gameObject.name.Equals("NELU") && GameObject.Find("ExoLvUp(Clone)") != null)
                {
                    OD.GetComponent<Bonus>().ChooseExo = 0;
                    OD.GetComponent<Bonus>().CES = new Vector4(0, 0, 0, 0);
                    Destroy(GameObject.Find("ExoLvUp(Clone)"));
                }
                
                if (gameObject.name.Equals("BuyPs"))
                {
                    // One protective suit costs exactly 1000 Food, and Food 1000 is enough. The
                    // purchase panel closes only on success; on a shortfall it stays open behind
                    // the warning.
                    if (PD.GetComponent<Bag>().Food >= 1000)
                    {
                        PD.GetComponent<Bag>().ProtectiveClothing += 1;
                        PD.GetComponent<Bag>().Food -= 1000;
                        if (GameObject.Find("BuyPS(Clone)") != null)
                        {
                            Destroy(GameObject.Find("BuyPS(Clone)"));
                        }
                    }
                    else
                    {
                        OD.GetComponent<TalkStr>().Warning = "你物资不够啊";
                        Instantiate(UD.GetComponent<UIPrefab>().Warning, GameObject.Find("1").transform);
                    }
                }
                
                if (gameObject.name.Equals("DontBuyPs") && GameObject.Find("BuyPS(Clone)") != null)
                {
                    Destroy(GameObject.Find("BuyPS(Clone)"));
                }

                // A spare suit is consumed only when the current one is below 100, and ProtectSuit
                // is then set straight back to 100. At 100, the click does nothing and shows no
                // warning.
                if (gameObject.name.Equals("ChangePS") && PD.GetComponent<Bag>().ProtectiveClothing > 0 &&
                    OD.GetComponent<Bonus>().ProtectSuit < 100)
                {
                    PD.GetComponent<Bag>().ProtectiveClothing--;
                    OD.GetComponent<Bonus>().ProtectSuit = 100;
                }
                
                if (gameObject.name.Equals("UseSerum") && PD.GetComponent<Bag>().Serum > 0 &&
                    PD.GetComponent<PlayerData>().BlackBlood > 0)
                {
                    PD.GetComponent<Bag>().Serum--;
                    // A serum removes a quarter of MaxHP, rounded up, from BlackBlood and never
                    // drops it below 0. With MaxHP 90 the cut is ceil(22.5) = 23, so BlackBlood 30
                    // becomes 7 and BlackBlood 20 becomes 0.
                    if (PD.GetComponent<PlayerData>().BlackBlood > Mathf.Ceil(PD.GetComponent<PlayerData>().MaxHP * 0.25f))
                    {
                        PD.GetComponent<PlayerData>().BlackBlood -= Mathf.Ceil(PD.GetComponent<PlayerData>().MaxHP * 0.25f);
                    }
                    else
                    {
                        PD.GetComponent<PlayerData>().BlackBlood = 0;
                    }
                }
                
            });
        }
    }

    /// <summary>
    /// Builds the confirmation text for the ELUT label using the same CES.x tiers and costs as the
    /// ELU click branch, so a change to one must be mirrored in the other. Each line reads required
    /// amount, then "/", then owned amount. The lines are ordered GearPiece, Alloy, Gear, Rubber.
    /// </summary>
    public string GetELUT()
    {
        if (OD.GetComponent<Bonus>().CES.x < 20)
        {
            return "升级该外骨骼需要消耗2/" + PD.GetComponent<Bag>().GearPiece + "份机械龙骨碎片\n5/" +
                   PD.GetComponent<Bag>().Alloy + "份高密度合金\n5/" + PD.GetComponent<Bag>().Gear + "份高精度齿轮\n5/" +
                   PD.GetComponent<Bag>().Rubber + "份橡胶\n确定要升级吗？";
        }
        else if (OD.GetComponent<Bonus>().CES.x < 40)
        {
            return "升级该外骨骼需要消耗3/" + PD.GetComponent<Bag>().GearPiece + "份机械龙骨碎片\n8/" +
                   PD.GetComponent<Bag>().Alloy + "份高密度合金\n8/" + PD.GetComponent<Bag>().Gear + "份高精度齿轮\n8/" +
                   PD.GetComponent<Bag>().Rubber + "份橡胶\n确定要升级吗？";
        }
        else if (OD.GetComponent<Bonus>().CES.x < 50)
        {
            return "升级该外骨骼需要消耗4/" + PD.GetComponent<Bag>().GearPiece + "份机械龙骨碎片\n10/" +
                   PD.GetComponent<Bag>().Alloy + "份高密度合金\n10/" + PD.GetComponent<Bag>().Gear +
                   "份高精度齿轮\n10/" + PD.GetComponent<Bag>().Rubber + "份橡胶\n确定要升级吗？";
        }
        else
        {
            return "该外骨骼已无法升级";
        }
    }

    /// <summary>
    /// Raises by one the x component of the SpecialGearBag slot that Bonus.ChooseExo names. Values
    /// of ChooseExo outside 1 to 10 match no branch.
    /// </summary>
    public void LetExoLvUp()
    {
        if (OD.GetComponent<Bonus>().ChooseExo == 1)
        {
            // The in-place += on .x compiles only because EXS1 is a field. If it were a Vector4
            // property, the struct would have to be read, changed and assigned back.
            PD.GetComponent<SpecialGearBag>().EXS1.x += 1;
        }
        else if (OD.GetComponent<Bonus>().ChooseExo == 2)
        {
            PD.GetComponent<SpecialGearBag>().EXS2.x += 1;
        }
        else if (OD.GetComponent<Bonus>().ChooseExo == 3)
        {
            PD.GetComponent<SpecialGearBag>().EXS3.x += 1;
        }
        else if (OD.GetComponent<Bonus>().ChooseExo == 4)
        {
            PD.GetComponent<SpecialGearBag>().EXS4.x += 1;
        }
        else if (OD.GetComponent<Bonus>().ChooseExo == 5)
        {
            PD.GetComponent<SpecialGearBag>().EXS5.x += 1;
        }
        else if (OD.GetComponent<Bonus>().ChooseExo == 6)
        {
            PD.GetComponent<SpecialGearBag>().EXS6.x += 1;
        }
        else if (OD.GetComponent<Bonus>().ChooseExo == 7)
        {
            PD.GetComponent<SpecialGearBag>().EXS7.x += 1;
        }
        else if (OD.GetComponent<Bonus>().ChooseExo == 8)
        {
            PD.GetComponent<SpecialGearBag>().EXS8.x += 1;
        }
        else if (OD.GetComponent<Bonus>().ChooseExo == 9)
        {
            PD.GetComponent<SpecialGearBag>().EXS9.x += 1;
        }
        else if (OD.GetComponent<Bonus>().ChooseExo == 10)
        {
            PD.GetComponent<SpecialGearBag>().EXS10.x += 1;
        }
    }
    
    /// <summary>
    /// Called by Update every frame, and it acts only while a DeathArea clone exists. HP at or
    /// below 0, or BlackBlood reaching MaxHP, adds a NullUI overlay at once and schedules DeathMenu
    /// one second later. Frames in that second can queue further calls, but DeathMenu checks again
    /// and creates only one DeadMenu.
    /// </summary>
    public void Death()
    {
        if (GameObject.Find("DeathArea(Clone)") != null)
        {
            if (PD.GetComponent<PlayerData>().HP <= 0)
            {
                if (GameObject.Find("NullUI(Clone)") == null)
                {
                    Instantiate(UD.GetComponent<UIPrefab>().NullUI, GameObject.Find("1").transform); 
                }
                if (GameObject.Find("DeadMenu(Clone)") == null)
                {
                    Invoke("DeathMenu", 1);
                }
            }
            // The two death conditions are tested independently. When both hold, each schedules
            // its own DeathMenu, and the check inside DeathMenu absorbs the duplicate.
            if (PD.GetComponent<PlayerData>().BlackBlood >= PD.GetComponent<PlayerData>().MaxHP)
            {
                if (GameObject.Find("NullUI(Clone)") == null)
                {
                    Instantiate(UD.GetComponent<UIPrefab>().NullUI, GameObject.Find("1").transform); 
                }
                if (GameObject.Find("DeadMenu(Clone)") == null)
                {
                    Invoke("DeathMenu", 1);
                }
            }
        }
    }

    /// <summary>
    /// Public and reached through Invoke by name. The null check here is what keeps the repeated
    /// schedules from Death and DABack from stacking DeadMenus.
    /// </summary>
    public void DeathMenu()
    {
        if (GameObject.Find("DeadMenu(Clone)") == null)
        {
            Instantiate(UD.GetComponent<UIPrefab>().DeadMenu, GameObject.Find("1").transform);
        }
    }

    /// <summary>
    /// Starts a Death Area run by setting WalkCount to 1 and clearing all eleven DAB flags before
    /// creating the DeathArea panel. Death and GetDAEnemyN depend on that panel and on the flags.
    /// </summary>
    private void GetInDA()
    {
        OD.GetComponent<Bonus>().WalkCount = 1;
        OD.GetComponent<Bonus>().DAB1 = false;
        OD.GetComponent<Bonus>().DAB2 = false;
        OD.GetComponent<Bonus>().DAB3 = false;
        OD.GetComponent<Bonus>().DAB4 = false;
        OD.GetComponent<Bonus>().DAB5 = false;
        OD.GetComponent<Bonus>().DAB6 = false;
        OD.GetComponent<Bonus>().DAB7 = false;
        OD.GetComponent<Bonus>().DAB8 = false;
        OD.GetComponent<Bonus>().DAB9 = false;
        OD.GetComponent<Bonus>().DAB10 = false;
        OD.GetComponent<Bonus>().DAB11 = false;
        Instantiate(UD.GetComponent<UIPrefab>().DeathArea, GameObject.Find("1").transform);
    }
    
    /// <summary>
    /// Walking needs the player alive with BlackBlood below MaxHP. Each valid step starts a battle
    /// and draws a fresh Bonus.ExploreEvent. WalkCount advances only after the battle is set up, so
    /// GetDAEnemyN sees the count from before the step: at WalkCount 9 the fixed encounter is
    /// picked, then the count becomes 10.
    /// </summary>
    private void DeathAreaWalk()
    {
        if (PD.GetComponent<PlayerData>().HP > 0 && PD.GetComponent<PlayerData>().BlackBlood < PD.GetComponent<PlayerData>().MaxHP)
        {
            float a = UnityEngine.Random.value;
            OD.GetComponent<Bonus>().ExploreEvent = UnityEngine.Random.value;
            DeathAreaBattleN();
            OD.GetComponent<Bonus>().WalkCount += 1;
        }
    }

    /// <summary>
    /// Bonus.ExploreEvent is redrawn on every explore, whether or not a battle follows. Because
    /// WalkCount does not change, exploring at a count such as 9 can trigger that count's fixed
    /// encounter if it is still unused.
    /// </summary>
    private void DeathAreaExplore()
    {
        float a = UnityEngine.Random.value;
        OD.GetComponent<Bonus>().ExploreEvent = UnityEngine.Random.value;
        // Exploring starts a battle with 70% chance (value > 0.3) and, like a step, only while the
        // player is alive and not fully poisoned. It does not advance WalkCount.
        if (a > 0.3 && PD.GetComponent<PlayerData>().HP > 0 && PD.GetComponent<PlayerData>().BlackBlood < PD.GetComponent<PlayerData>().MaxHP)
        {
            DeathAreaBattleN();
        }
    }

    /// <summary>
    /// The three BIF strings are cleared and isBattle is set before setup. BattleStart runs before
    /// InBattle, so the enemy and its stats are chosen before the battle menu is created.
    /// </summary>
    private void DeathAreaBattleN()
    {
        OD.GetComponent<TalkStr>().BIF1 = null;
        OD.GetComponent<TalkStr>().BIF2 = null;
        OD.GetComponent<TalkStr>().BIF3 = null;
        OD.GetComponent<Battle>().isBattle = true;
        BattleStart();
        InBattle();
    }
    
    /// <summary>
    /// Public. It creates the battle menu and then removes any NullUI and DeadMenu clones, so a
    /// battle that starts while death UI is showing clears it.
    /// </summary>
    public void InBattle()
    {
        Instantiate(UD.GetComponent<UIPrefab>().BattleMenu, GameObject.Find("1").transform);
        if (GameObject.Find("NullUI(Clone)") != null)
        {
            Destroy(GameObject.Find("NullUI(Clone)"));
        }
        if (GameObject.Find("DeadMenu(Clone)") != null)
        {
            Destroy(GameObject.Find("DeadMenu(Clone)"));
        }
    }
    
    /// <summary>
    /// Order matters here. GetDAEnemyN sets Enemy.BEnemy before Enemy.GetAction and GetEStatus run,
    /// and Battle.EHP is copied only after GetEStatus. SP is refilled to MaxSP for every battle.
    /// </summary>
    private void BattleStart()
    {
        OD.GetComponent<Enemy>().DropWA = 0;
        OD.GetComponent<Battle>().NowWeapon = 1;
        OD.GetComponent<InStory>().Reload();
        OD.GetComponent<Enemy>().Debuff = 0;
        GetDAEnemyN();
        OD.GetComponent<Enemy>().GetAction();
        OD.GetComponent<Enemy>().GetEStatus();
        OD.GetComponent<Battle>().EHP = OD.GetComponent<Enemy>().EHP;
        OD.GetComponent<InStory>().isPlayerRound();
        PD.GetComponent<PlayerData>().SP = PD.GetComponent<PlayerData>().MaxSP;
        // The special skill starts active with Skill2Time 3 only when NowSect is 2, AsS4 or AsS2
        // is positive, and either equipped weapon's GetWeaponV x component equals 2. Otherwise the
        // existing SpecialSkill and Skill2Time values are left unchanged.
        if (OD.GetComponent<SetGameMenu>().NowSect == 2)
        {
            if (PD.GetComponent<PlayerData>().AsS4 > 0 || PD.GetComponent<PlayerData>().AsS2 > 0)
            {
                if (OD.GetComponent<Battle>().GetWeaponV(OD.GetComponent<SetGameMenu>().NowEquip1).x == 2 ||
                    OD.GetComponent<Battle>().GetWeaponV(OD.GetComponent<SetGameMenu>().NowEquip2).x == 2)
                {
                    OD.GetComponent<Battle>().SpecialSkill = true;
                    OD.GetComponent<Battle>().Skill2Time = 3;
                }
            }
        }
        
    }

    /// <summary>
    /// At WalkCount 9, 19 and so on up to 99, the first battle picks fixed enemies 511 to 520, each
    /// once per run through DAB1 to DAB10. Otherwise one random draw chooses a pair by range: up to
    /// 30 gives 501 or 502, up to 60 gives 503 or 504, and up to 100 gives 505 or 506. For example,
    /// WalkCount 45 with a draw of 0.7 gives 504.
    /// </summary>
    private void GetDAEnemyN()
    {
        if (OD.GetComponent<Bonus>().WalkCount == 9 && OD.GetComponent<Bonus>().DAB1 == false)
        {
            OD.GetComponent<Bonus>().DAB1 = true;
            OD.GetComponent<Enemy>().BEnemy = 511;
        }
        else if (OD.GetComponent<Bonus>().WalkCount == 19 && OD.GetComponent<Bonus>().DAB2 == false)
        {
            OD.GetComponent<Bonus>().DAB2 = true;
            OD.GetComponent<Enemy>().BEnemy = 512;
        }
        else if (OD.GetComponent<Bonus>().WalkCount == 29 && OD.GetComponent<Bonus>().DAB3 == false)
        {
            OD.GetComponent<Bonus>().DAB3 = true;
            OD.GetComponent<Enemy>().BEnemy = 513;
        }
        else if (OD.GetComponent<Bonus>().WalkCount == 39 && OD.GetComponent<Bonus>().DAB4 == false)
        {
            OD.GetComponent<Bonus>().DAB4 = true;
            OD.GetComponent<Enemy>().BEnemy = 514;
        }
        else if (OD.GetComponent<Bonus>().WalkCount == 49 && OD.GetComponent<Bonus>().DAB5 == false)
        {
            OD.GetComponent<Bonus>().DAB5 = true;
            OD.GetComponent<Enemy>().BEnemy = 515;
        }
        else if (OD.GetComponent<Bonus>().WalkCount == 59 && OD.GetComponent<Bonus>().DAB6 == false)
        {
            OD.GetComponent<Bonus>().DAB6 = true;
            OD.GetComponent<Enemy>().BEnemy = 516;
        }
        else if (OD.GetComponent<Bonus>().WalkCount == 69 && OD.GetComponent<Bonus>().DAB7 == false)
        {
            OD.GetComponent<Bonus>().DAB7 = true;
            OD.GetComponent<Enemy>().BEnemy = 517;
        }
        else if (OD.GetComponent<Bonus>().WalkCount == 79 && OD.GetComponent<Bonus>().DAB8 == false)
        {
            OD.GetComponent<Bonus>().DAB8 = true;
            OD.GetComponent<Enemy>().BEnemy = 518;
        }
        else if (OD.GetComponent<Bonus>().WalkCount == 89 && OD.GetComponent<Bonus>().DAB9 == false)
        {
            OD.GetComponent<Bonus>().DAB9 = true;
            OD.GetComponent<Enemy>().BEnemy = 519;
        }
        else if (OD.GetComponent<Bonus>().WalkCount == 99 && OD.GetComponent<Bonus>().DAB10 == false)
        {
            OD.GetComponent<Bonus>().DAB10 = true;
            OD.GetComponent<Enemy>().BEnemy = 520;
        }
        else
        {
            // A draw below 0.5 takes the first enemy of the pair. Above WalkCount 100 no branch
            // runs, and BEnemy keeps its previous value.
            float a = UnityEngine.Random.value;
            if (OD.GetComponent<Bonus>().WalkCount <= 30)
            {
                if (a < 0.5f)
                {
                    OD.GetComponent<Enemy>().BEnemy = 501;
                }
                else
                {
                    OD.GetComponent<Enemy>().BEnemy = 502;
                }
            }
            else if (OD.GetComponent<Bonus>().WalkCount <= 60)
            {
                if (a < 0.5f)
                {
                    OD.GetComponent<Enemy>().BEnemy = 503;
                }
                else
                {
                    OD.GetComponent<Enemy>().BEnemy = 504;
                }
            }
            else if (OD.GetComponent<Bonus>().WalkCount <= 100)
            {
                if (a < 0.5f)
                {
                    OD.GetComponent<Enemy>().BEnemy = 505;
                }
                else
                {
                    OD.GetComponent<Enemy>().BEnemy = 506;
                }
            }
        }
    }

    /// <summary>
    /// When ProtectSuit is positive, BlackBlood rises by ceil(5% of MaxHP) and the suit loses 5;
    /// otherwise it rises by ceil(10%). With MaxHP 90 that is +5 (ceil 4.5) with a suit and +9
    /// without. Any positive ProtectSuit counts as protected.
    /// </summary>
    private void BlackBlood()
    {
        if (OD.GetComponent<Bonus>().ProtectSuit > 0)
        {
            PD.GetComponent<PlayerData>().BlackBlood += Mathf.Ceil(PD.GetComponent<PlayerData>().MaxHP * 0.05f);
            OD.GetComponent<Bonus>().ProtectSuit -= 5;
        }
        else
        {
            PD.GetComponent<PlayerData>().BlackBlood += Mathf.Ceil(PD.GetComponent<PlayerData>().MaxHP * 0.1f);
        }
        // This check requires BlackBlood strictly above MaxHP and opens DeadMenu at once with
        // DeadStr set. Death and DABack react at equality, through the delayed DeathMenu.
        if (PD.GetComponent<PlayerData>().BlackBlood > Mathf.Ceil(PD.GetComponent<PlayerData>().MaxHP))
        {
            OD.GetComponent<TalkStr>().DeadStr = "你因器官衰竭而死";
            Instantiate(UD.GetComponent<UIPrefab>().DeadMenu, GameObject.Find("1").transform);
        }
    }

    /// <summary>
    /// Pays the shared price, then redraws a new one for the next visit. NowPosition is reset to 1
    /// and NowBait to 0 before Bonus.GetNowMonster, so the monster is chosen from the reset state.
    /// Then it creates the hunt panels and closes the entry prompt.
    /// </summary>
    private void InPlantHunt()
    {
        PD.GetComponent<Bag>().Food -= OD.GetComponent<SetSpecialUI>().CYPrice;
        GetCYPrice();
        OD.GetComponent<Bonus>().NowPosition = 1;
        OD.GetComponent<Bonus>().NowBait = 0;
        OD.GetComponent<Bonus>().GetNowMonster();
        Instantiate(UD.GetComponent<UIPrefab>().PlantHunt, GameObject.Find("1").transform);
        Instantiate(UD.GetComponent<UIPrefab>().SelectHunt, GameObject.Find("1").transform);
        // PlayerData.InDeath works here as a shown-once flag. The briefing appears on the first
        // hunt only, and the flag is set after the panel is created.
        if (!PD.GetComponent<PlayerData>().InDeath)
        {
            OD.GetComponent<TalkStr>().Warning = "猎团领队:\n\n你是第一次来狩猎吧，那么我就跟你讲解一下你该怎么做吧\n\n我们的目标是一种寄生在死亡区生物身上的植物，这种植物仅能在死亡区外存活，但是又是以死亡区生物为温床繁殖的，所以仅会在死亡区边缘地带风暴暂时停息的一段时间出现，我们必须在风暴再次来临之前尽量多的狩猎被这种植物寄生的寄生兽，我们会给你们每个人发配六份诱饵，能够在这段时间内用这些诱饵狩猎到多少寄生兽就看你们自己了";
            Instantiate(UD.GetComponent<UIPrefab>().WarningMini, GameObject.Find("1").transform);
            PD.GetComponent<PlayerData>().InDeath = true;
        }
        if (GameObject.Find("InExArea(Clone)") != null)
        {
            Destroy(GameObject.Find("InExArea(Clone)"));
        }
    }
    
    /// <summary>
    /// PlayerData.FDeath gates the one-time Death Area briefing, which is built from the player's
    /// Name. The entry prompt is closed whether or not the briefing shows.
    /// </summary>
    private void InDA()
    {
        if (!PD.GetComponent<PlayerData>().FDeath)
        {
            OD.GetComponent<TalkStr>().Warning = PD.GetComponent<PlayerData>().Name + ":\n\n那么，来确认一下注意事项吧\n在死亡区随着时间推移，我会因为死毒变得越发虚弱，血清可以解除死毒造成的影响\n而防护服也会因为侵蚀而逐渐损坏，所以需要即时更换防护服\n离安全区越远，我遇见的敌人就会越强大，虽然返程的速度大概是前进的五倍但是也需要计算好时间与资源\n死亡区中偶尔会出现一些不寻常的现象，到时候可以在附近探索看看，不过探索也是需要时间的，要注意好死毒的问题\n确认完毕，出发吧";
            Instantiate(UD.GetComponent<UIPrefab>().WarningMini, GameObject.Find("1").transform);
            PD.GetComponent<PlayerData>().FDeath = true;
        }
        if (GameObject.Find("InDeathArea(Clone)") != null)
        {
            Destroy(GameObject.Find("InDeathArea(Clone)"));
        }
    }

    /// <summary>
    /// If BlackBlood has reached MaxHP, going back is refused and the death UI follows. Otherwise
    /// going back moves 5 units: WalkCount 12 becomes 7, and 6 becomes 1. At 5 or less the count
    /// resets to 1 and the DeathArea panel is destroyed, which ends the run and stops the Death
    /// checks.
    /// </summary>
    private void DABack()
    {
        if (PD.GetComponent<PlayerData>().BlackBlood >= PD.GetComponent<PlayerData>().MaxHP)
        {
            if (GameObject.Find("NullUI(Clone)") == null)
            {
                Instantiate(UD.GetComponent<UIPrefab>().NullUI, GameObject.Find("1").transform);
            }

            if (GameObject.Find("DeadMenu(Clone)") == null)
            {
                Invoke("DeathMenu", 1);
            }
        }
        else
        {
            if (OD.GetComponent<Bonus>().WalkCount > 5)
            {
                OD.GetComponent<Bonus>().WalkCount -= 5;
            }
            else
            {
                OD.GetComponent<Bonus>().WalkCount = 1;
                Destroy(GameObject.Find("DeathArea(Clone)"));
            }
        }
    }

    /// <summary>
    /// Draws a whole number from 0 to 600 and draws again until it lies between 100 and 500. A
    /// value of 0.5 gives 300 and is kept; 0.9 gives 540 and is redrawn. It writes only to the
    /// shared OtherData copy, whichever instance calls it.
    /// </summary>
    public void GetCYPrice()
    {
        OD.GetComponent<SetSpecialUI>().CYPrice = (int)(UnityEngine.Random.value * 600);
        if (OD.GetComponent<SetSpecialUI>().CYPrice > 500 || OD.GetComponent<SetSpecialUI>().CYPrice < 100)
        {
            GetCYPrice();
        }
    }

    /// <summary>
    /// Closes the entry prompt, places the player at NowPosition 1 and loads the text through
    /// GetUWStr before creating the UnderWorld panel. GMTUW2 reads UWStr at NowPosition - 1.
    /// </summary>
    private void InUW()
    {
        if (GameObject.Find("InUnderWorld(Clone)") != null)
        {
            Destroy(GameObject.Find("InUnderWorld(Clone)"));
        }
        OD.GetComponent<Bonus>().NowPosition = 1;
        OD.GetComponent<Bonus>().GetUWStr();
        Instantiate(UD.GetComponent<UIPrefab>().UnderWorld, GameObject.Find("1").transform);
        
    }

    /// <summary>
    /// Setting NowPosition to 0 makes the GMTUW2 and GMTDA2 labels stop updating their text, since
    /// both require a position of at least 1.
    /// </summary>
    private void LeaveUW()
    {
        OD.GetComponent<Bonus>().NowPosition = 0;
        if (GameObject.Find("UnderWorld(Clone)") != null)
        {
            Destroy(GameObject.Find("UnderWorld(Clone)"));
        }
    }

    /// <summary>
    /// Public and also reached through Invoke. It clears NowTime so the next hunt's remaining-time
    /// label starts from MaxTime.
    /// </summary>
    public void LeavePH()
    {
        OD.GetComponent<Bonus>().NowTime = 0;
        if (GameObject.Find("PlantHunt(Clone)") != null)
        {
            Destroy(GameObject.Find("PlantHunt(Clone)"));
        }
    }

    /// <summary>
    /// Runs every frame and sets layout, label text and button interactability by the object's
    /// name; it sets no colour. Offsets are fractions of W and H measured from the element's
    /// anchors. With W 1000, an X pair of -0.4 and -0.1 spans -400 to -100. Any name not listed
    /// here is left untouched.
    /// </summary>
    private void SetSizeAndColorByName()
    {
        if (gameObject.name.Equals("WalkUW"))
        {
            // Walking is disabled once NowPosition reaches 8, the same point at which GMTUW2
            // switches to its final fixed text.
            if (OD.GetComponent<Bonus>().NowPosition >= 8)
            {
                gameObject.GetComponent<Button>().interactable = false;
            }
            else
            {
                gameObject.GetComponent<Button>().interactable = true;
            }
            SetSize(new Vector2(W * -0.4f, W * -0.1f), new Vector2(H * -0.32f, H * -0.25f));
        }
        if (gameObject.name.Equals("ExitUW"))
        {
            SetSize(new Vector2(W * 0.1f, W * 0.4f), new Vector2(H * -0.32f, H * -0.25f));
        }
        if (gameObject.name.Equals("StatusUW"))
        {
            SetSize(new Vector2(W * -0.4f, W * -0.2f), new Vector2(H * -0.42f, H * -0.35f));
        }
        if (gameObject.name.Equals("BagUW"))
        {
            SetSize(new Vector2(W * -0.1f, W * 0.1f), new Vector2(H * -0.42f, H * -0.35f));
        }
        if (gameObject.name.Equals("SkillUW"))
        {
            SetSize(new Vector2(W * 0.2f, W * 0.4f), new Vector2(H * -0.42f, H * -0.35f));
        }

        if (gameObject.name.Equals("GMTUW"))
        {
            gameObject.GetComponent<Text>().text = "地底遗迹";
            SetSize(new Vector2(W * -0.4f, W * 0.4f), new Vector2(H * 0.38f, H * 0.45f));
        }
        // For positions 1 to 7 the label shows depth as NowPosition × 100 and the UWStr entry at
        // NowPosition - 1: position 3 shows 300 and UWStr[2]. At 8 or more a fixed message
        // appears. At 0, or with UWStr null, the text keeps its previous value.
        if (gameObject.name.Equals("GMTUW2"))
        {
            if (OD.GetComponent<Bonus>().UWStr != null)
            {
                if (OD.GetComponent<Bonus>().NowPosition < 8)
                {
                    if (OD.GetComponent<Bonus>().NowPosition >= 1)
                    {
                        gameObject.GetComponent<Text>().text = "AI System:\n\n目前深度:地下" +
                                                                          (OD.GetComponent<Bonus>().NowPosition * 100) +
                                                                          "米\n哔哔...System Error...ErrorCode...哔哔...Facility Status...Serious...哔...Loading Record\n\n" +
                                                                          OD.GetComponent<Bonus>().UWStr[OD.GetComponent<Bonus>().NowPosition - 1];
                    }
                }
                else
                {
                    gameObject.GetComponent<Text>().text = "AI System:\n\n目前深度:地下" +
                                                                      (OD.GetComponent<Bonus>().NowPosition * 100) +
                                                                      "米\n哔哔...System Error...Core...Destory...科研人员请尽快撤离";
                }
            }
            SetSize(new Vector2(W * -0.4f, W * 0.4f), new Vector2(H * -0.25f, H * 0.37f));
        }

        if (gameObject.name.Equals("WalkDA"))
        {
            // Walking is blocked at WalkCount 99, the last fixed-encounter step, unless
            // PlayerData.Story is above 9999. At every other count the button is enabled.
            if (OD.GetComponent<Bonus>().WalkCount == 99)
            {
                if (PD.GetComponent<PlayerData>().Story > 9999)
                {
                    gameObject.GetComponent<Button>().interactable = true;
                }
                else
                {
                    gameObject.GetComponent<Button>().interactable = false;
                }
            }
            else
            {
                gameObject.GetComponent<Button>().interactable = true;
            }
            SetSize(new Vector2(W * -0.4f, W * -0.2f), new Vector2(H * -0.32f, H * -0.25f));
        }
        if (gameObject.name.Equals("ExploreDA"))
        {
            SetSize(new Vector2(W * -0.1f, W * 0.1f), new Vector2(H * -0.32f, H * -0.25f));
        }
        if (gameObject.name.Equals("ExitDA"))
        {
            SetSize(new Vector2(W * 0.2f, W * 0.4f), new Vector2(H * -0.32f, H * -0.25f));
        }
        if (gameObject.name.Equals("StatusDA"))
        {
            SetSize(new Vector2(W * -0.4f, W * -0.2f), new Vector2(H * -0.42f, H * -0.35f));
        }
        if (gameObject.name.Equals("BagDA"))
        {
            SetSize(new Vector2(W * -0.1f, W * 0.1f), new Vector2(H * -0.42f, H * -0.35f));
        }
        if (gameObject.name.Equals("SkillDA"))
        {
            SetSize(new Vector2(W * 0.2f, W * 0.4f), new Vector2(H * -0.42f, H * -0.35f));
        }

        if (gameObject.name.Equals("GMTDA"))
        {
            gameObject.GetComponent<Text>().text = "死亡区:\n距离安全区" + OD.GetComponent<Bonus>().WalkCount + "公里";
            SetSize(new Vector2(W * -0.4f, W * 0.4f), new Vector2(H * 0.3f, H * 0.45f));
        }
        // Uses the same UWStr and NowPosition gates as GMTUW2, but shows fixed sentences instead
        // of indexed ones.
        if (gameObject.name.Equals("GMTDA2"))
        {
            if (OD.GetComponent<Bonus>().UWStr != null)
            {
                if (OD.GetComponent<Bonus>().NowPosition < 8)
                {
                    if (OD.GetComponent<Bonus>().NowPosition >= 1)
                    {
                        gameObject.GetComponent<Text>().text = "在这片区域感到一股阴森的气息";
                    }
                }
                else
                {
                    gameObject.GetComponent<Text>().text = "你感觉这片地区也许能找到什么东西";
                }
            }
            SetSize(new Vector2(W * -0.4f, W * 0.4f), new Vector2(H * -0.1f, H * 0.28f));
        }
        
        if (gameObject.name.Equals("WalkPH"))
        {
            // The label on the separate object "WalkPHT" switches once NowTime reaches MaxTime or
            // NowBait reaches MaxBait. Only the text changes; the click still calls
            // Bonus.NextPosition.
            if (OD.GetComponent<Bonus>().NowTime >= OD.GetComponent<Bonus>().MaxTime || OD.GetComponent<Bonus>().NowBait >= OD.GetComponent<Bonus>().MaxBait)
            {
                GameObject.Find("WalkPHT").GetComponent<Text>().text = "撤离";
            }
            else
            {
                GameObject.Find("WalkPHT").GetComponent<Text>().text = "探索";
            }
            
            SetSize(new Vector2(W * -0.4f, W * -0.1f), new Vector2(H * -0.32f, H * -0.25f));
        }
        if (gameObject.name.Equals("ExitPH"))
        {
            SetSize(new Vector2(W * 0.1f, W * 0.4f), new Vector2(H * -0.32f, H * -0.25f));
        }
        if (gameObject.name.Equals("StatusPH"))
        {
            SetSize(new Vector2(W * -0.4f, W * -0.2f), new Vector2(H * -0.42f, H * -0.35f));
        }
        if (gameObject.name.Equals("BagPH"))
        {
            SetSize(new Vector2(W * -0.1f, W * 0.1f), new Vector2(H * -0.42f, H * -0.35f));
        }
        if (gameObject.name.Equals("SkillPH"))
        {
            SetSize(new Vector2(W * 0.2f, W * 0.4f), new Vector2(H * -0.42f, H * -0.35f));
        }
        
        if (gameObject.name.Equals("GMTPH"))
        {
            // Both figures are remaining amounts computed as Max minus Now. With MaxBait 6 and
            // NowBait 2, the label shows 4.
            gameObject.GetComponent<Text>().text = "风暴即将来临，距离撤离还有:" + (OD.GetComponent<Bonus>().MaxTime - OD.GetComponent<Bonus>().NowTime) +
                                                              "小时\n\n剩余诱饵:" + (OD.GetComponent<Bonus>().MaxBait - OD.GetComponent<Bonus>().NowBait) + "份";
            SetSize(new Vector2(W * -0.4f, W * 0.4f), new Vector2(H * -0.25f, H * 0.37f));
        }
        
        if (gameObject.name.Equals("InUW"))
        {
            SetSize(new Vector2(W * -0.4f, W * -0.1f), new Vector2(H * -0.4f, H * -0.32f));
        }
        if (gameObject.name.Equals("NinUW"))
        {
            SetSize(new Vector2(W * 0.1f, W * 0.4f), new Vector2(H * -0.4f, H * -0.32f));
        }
        
        if (gameObject.name.Equals("IUWT"))
        {
            gameObject.GetComponent<Text>().text = "追着逃跑的" + OD.GetComponent<Enemy>().Ename + "找到一个奇怪的地方，大门已经损坏并且半开着要进去看看吗？\n(高难度，推荐等级20+，请在装备有一定强度的情况下进入，探索中无法存档，请注意)";
            SetSize(new Vector2(W * -0.4f, W * 0.4f), new Vector2(H * -0.2f, H * 0.4f));
        }
        if (gameObject.name.Equals("InEA"))
        {
            SetSize(new Vector2(W * -0.4f, W * -0.2f), new Vector2(H * -0.4f, H * -0.32f));
        }
        if (gameObject.name.Equals("InBM"))
        {
            // This button is forced non-interactable every frame, so an inspector or other script
            // enabling it is overridden on the next Update.
            gameObject.GetComponent<Button>().interactable = false;
            SetSize(new Vector2(W * -0.1f, W * 0.1f), new Vector2(H * -0.4f, H * -0.32f));
        }
        if (gameObject.name.Equals("NinEA"))
        {
            SetSize(new Vector2(W * 0.2f, W * 0.4f), new Vector2(H * -0.4f, H * -0.32f));
        }
        if (gameObject.name.Equals("IEAT"))
        {
            // Shows the shared price that the InEA click compares against Food, so the displayed
            // and checked values are the same field.
            gameObject.GetComponent<Text>().text = "欢迎光临\n\n今天的门票价格是" + OD.GetComponent<SetSpecialUI>().CYPrice +
                                                              "\n\n想去试试运气吗？\n\n还是说，你想看看有什么好货？";
            SetSize(new Vector2(W * -0.4f, W * 0.4f), new Vector2(H * -0.2f, H * 0.4f));
        }
        
        if (gameObject.name.Equals("InDA"))
        {
            SetSize(new Vector2(W * -0.4f, W * -0.1f), new Vector2(H * -0.4f, H * -0.32f));
        }
        if (gameObject.name.Equals("NinDA"))
        {
            SetSize(new Vector2(W * 0.1f, W * 0.4f), new Vector2(H * -0.4f, H * -0.32f));
        }
        
        if (gameObject.name.Equals("IDAT"))
        {
            gameObject.GetComponent<Text>().text = "雅典娜:\n\n要去探索死亡区？注意一下要准备的东西有没有准备好哦";
            SetSize(new Vector2(W * -0.4f, W * 0.4f), new Vector2(H * -0.2f, H * 0.4f));
        }

        if (gameObject.name.Equals("CST"))
        {
            gameObject.GetComponent<Text>().text = "制作血清需要\n\n红色植物" + PD.GetComponent<Bag>().RedPlant +
                                                              "/1\n绿色植物" + PD.GetComponent<Bag>().GreenPlant +
                                                              "/1\n蓝色植物" + PD.GetComponent<Bag>().BluePlant +
                                                              "/1\n\n要制作一份血清吗";
            SetSize(new Vector2(W * -0.4f, W * 0.4f), new Vector2(H * -0.2f, H * 0.4f));
        }
        if (gameObject.name.Equals("Make"))
        {
            SetSize(new Vector2(W * -0.4f, W * -0.1f), new Vector2(H * -0.4f, H * -0.32f));
        }
        if (gameObject.name.Equals("NotYet"))
        {
            SetSize(new Vector2(W * 0.1f, W * 0.4f), new Vector2(H * -0.4f, H * -0.32f));
        }

        if (gameObject.name.Equals("CExoT"))
        {
            gameObject.GetComponent<Text>().text = "制作外骨骼需要\n\n机械龙骨碎片" + PD.GetComponent<Bag>().GearPiece +
                                                              "/5\n高密度合金" + PD.GetComponent<Bag>().Alloy +
                                                              "/25\n高精度齿轮" + PD.GetComponent<Bag>().Gear +
                                                              "/25\n橡胶" + PD.GetComponent<Bag>().Rubber +
                                                              "/25\n\n要制作一件机械外骨骼吗";
            SetSize(new Vector2(W * -0.4f, W * 0.4f), new Vector2(H * -0.2f, H * 0.4f));
        }
        if (gameObject.name.Equals("CExo"))
        {
            SetSize(new Vector2(W * -0.4f, W * -0.1f), new Vector2(H * -0.4f, H * -0.32f));
        }
        if (gameObject.name.Equals("NCExo"))
        {
            SetSize(new Vector2(W * 0.1f, W * 0.4f), new Vector2(H * -0.4f, H * -0.32f));
        }

        if (gameObject.name.Equals("ELUT"))
        {
            // The text is rebuilt each frame from GetELUT, so the owned amounts and the tier shown
            // follow Bag and CES.x as they change.
            gameObject.GetComponent<Text>().text = GetELUT();
            SetSize(new Vector2(W * -0.4f, W * 0.4f), new Vector2(H * -0.2f, H * 0.4f));
        }
        if (gameObject.name.Equals("ELU"))
        {
            // Disabled at CES.x 50 or above, which is exactly the range where the ELU click branch
            // has no tier and GetELUT reports no further upgrade.
            if (OD.GetComponent<Bonus>().CES.x >= 50)
            {
                gameObject.GetComponent<Button>().interactable = false;
            }
            else
            {
                gameObject.GetComponent<Button>().interactable = true;
            }
            
            SetSize(new Vector2(W * -0.4f, W * -0.1f), new Vector2(H * -0.4f, H * -0.32f));
        }
        if (gameObject.name.Equals("NELU"))
        {
            SetSize(new Vector2(W * 0.1f, W * 0.4f), new Vector2(H * -0.4f, H * -0.32f));
        }
        
        if (gameObject.name.Equals("BPST"))
        {
            gameObject.GetComponent<Text>().text = "防护服价格\n\n" + PD.GetComponent<Bag>().Food + "/1000物资\n\n要购买吗";
            SetSize(new Vector2(W * -0.4f, W * 0.4f), new Vector2(H * -0.2f, H * 0.4f));
        }
        if (gameObject.name.Equals("BuyPs"))
        {
            SetSize(new Vector2(W * -0.4f, W * -0.1f), new Vector2(H * -0.4f, H * -0.32f));
        }
        if (gameObject.name.Equals("DontBuyPs"))
        {
            SetSize(new Vector2(W * 0.1f, W * 0.4f), new Vector2(H * -0.4f, H * -0.32f));
        }
        if (gameObject.name.Equals("BDAIT"))
        {
            SetSize(new Vector2(W * -0.4f, W * 0.4f), new Vector2(H * -0.2f, H * 0.4f));
        }
        if (gameObject.name.Equals("BPS"))
        {
            SetSize(new Vector2(W * -0.4f, W * -0.1f), new Vector2(H * -0.37f, H * -0.3f));
        }
        
        if (gameObject.name.Equals("CreateSerum"))
        {
            SetSize(new Vector2(W * 0.1f, W * 0.4f), new Vector2(H * -0.37f, H * -0.3f));
        }
        if (gameObject.name.Equals("CreateExo"))
        {
            SetSize(new Vector2(W * -0.4f, W * -0.2f), new Vector2(H * -0.45f, H * -0.38f));
        }
        if (gameObject.name.Equals("ExoLvUp"))
        {
            SetSize(new Vector2(W * -0.1f, W * 0.1f), new Vector2(H * -0.45f, H * -0.38f));
        }
        if (gameObject.name.Equals("BuyAndSell"))
        {
            SetSize(new Vector2(W * 0.2f, W * 0.4f), new Vector2(H * -0.45f, H * -0.38f));
        }
        if (gameObject.name.Equals("ExitBDAI"))
        {
            SetSize(new Vector2(W * 0.2f, W * 0.4f), new Vector2(H * 0.35f, H * 0.4f));
        }
        if (gameObject.name.Equals("SellGoods"))
        {
            SetSize(new Vector2(W * -0.4f, W * 0.4f), new Vector2(H * 0.2f, H * 0.3f));
        }
        if (gameObject.name.Equals("BuyGoods"))
        {
            SetSize(new Vector2(W * -0.4f, W * 0.4f), new Vector2(H * 0, H * 0.1f));
        }
        if (gameObject.name.Equals("SellExo"))
        {
            SetSize(new Vector2(W * -0.4f, W * 0.4f), new Vector2(H * -0.2f, H * -0.1f));
        }
        if (gameObject.name.Equals("BDRecovery"))
        {
            SetSize(new Vector2(W * -0.4f, W * 0.4f), new Vector2(H * -0.4f, H * -0.3f));
        }
        if (gameObject.name.Equals("BDRT"))
        {
            gameObject.GetComponent<Text>().text = "治疗死毒需要\n\n" + PD.GetComponent<Bag>().Food + "/500物资\n\n需要治疗吗";
            SetSize(new Vector2(W * -0.4f, W * 0.4f), new Vector2(H * -0.2f, H * 0.4f));
        }
        if (gameObject.name.Equals("Recovery"))
        {
            SetSize(new Vector2(W * -0.4f, W * -0.1f), new Vector2(H * -0.4f, H * -0.32f));
        }
        if (gameObject.name.Equals("NRecovery"))
        {
            SetSize(new Vector2(W * 0.1f, W * 0.4f), new Vector2(H * -0.4f, H * -0.32f));
        }
        if (gameObject.name.Equals("ExitDeS"))
        {
            SetSize(new Vector2(W * 0.2f, W * 0.4f), new Vector2(H * 0.35f, H * 0.4f));
        }
        if (gameObject.name.Equals("ChangePS"))
        {
            SetSize(new Vector2(W * 0.05f, W * 0.4f), new Vector2(H * -0.18f, H * -0.13f));
        }
        if (gameObject.name.Equals("PST"))
        {
            // Only the text is set for this label; no SetSize call is made, so its layout comes
            // from the scene.
            gameObject.GetComponent<Text>().text = "更换防护服(" + PD.GetComponent<Bag>().ProtectiveClothing + "/1)";
        }
        if (gameObject.name.Equals("UseSerum"))
        {
            SetSize(new Vector2(W * -0.4f, W * -0.05f), new Vector2(H * -0.18f, H * -0.13f));
        }
        if (gameObject.name.Equals("UST"))
        {
            gameObject.GetComponent<Text>().text = "使用血清(" + PD.GetComponent<Bag>().Serum + "/1)";
        }
        if (gameObject.name.Equals("SECT"))
        {
            gameObject.GetComponent<Text>().text = OD.GetComponent<TalkStr>().SellExoT;
            SetSize(new Vector2(W * -0.4f, W * 0.4f), new Vector2(H * -0.3f, H * 0.3f));
        }
        if (gameObject.name.Equals("ConfigSE"))
        {
            SetSize(new Vector2(W * -0.4f, W * -0.1f), new Vector2(H * -0.4f, H * -0.35f));
        }
        if (gameObject.name.Equals("DONTSE"))
        {
            SetSize(new Vector2(W * 0.1f, W * 0.4f), new Vector2(H * -0.4f, H * -0.35f));
        }
    }

    /// <summary>
    /// X holds the left and right offsets and Y holds the bottom and top. offsetMin takes (X.x,
    /// Y.x) for the lower-left corner and offsetMax takes (X.y, Y.y) for the upper-right. For
    /// example, X (-400, -100) with Y (-320, -250) gives a box 300 by 70.
    /// </summary>
    private void SetSize(Vector2 X, Vector2 Y)
    {
        gameObject.GetComponent<RectTransform>().offsetMax = new Vector2(X.y, Y.y);
        gameObject.GetComponent<RectTransform>().offsetMin = new Vector2(X.x, Y.x);
    }

    /// <summary>
    /// Colours the Image component on this object, and expects that component to be present.
    /// </summary>
    private void SetColor(Color c)
    {
        gameObject.GetComponent<Image>().color = c;
    }
    
    /// <summary>
    /// Copies the scale values from UIdata each frame rather than once, so SetSizeAndColorByName
    /// picks up any change to them without a restart.
    /// </summary>
    private void GetScreenSize()
    {
        H = UD.GetComponent<UIdata>().H;
        W = UD.GetComponent<UIdata>().W;
    }
}
