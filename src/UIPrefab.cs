/*
 * Holds the panel templates that the game scripts copy under "1". Scene.Build fills each field
 * from the Prefabs tree, sometimes under another name: Status from "StatusMenu", SelectBag from
 * "BagDetail" and ExoskeletonBag from "EXSBag".
 */
using UnityEngine;

/// <summary>
/// The panels that the scripts instantiate under "1", on "UIdata".
/// </summary>
public class UIPrefab : MonoBehaviour
{
    public GameObject Warning;
    public GameObject WarningMini;
    public GameObject Status;
    public GameObject SelectBag;
    public GameObject SkillMenu;
    public GameObject BuyPS;
    public GameObject CreateSerum;
    public GameObject CreateExo;
    public GameObject ExoskeletonBag;
    public GameObject ExoLvUp;
    public GameObject SellExoConfig;
    public GameObject DeathShop;
    public GameObject BDRecovery;
    public GameObject NullUI;
    public GameObject DeadMenu;
    public GameObject DeathArea;
    public GameObject BattleMenu;
    public GameObject PlantHunt;
    public GameObject SelectHunt;
    public GameObject UnderWorld;
    public GameObject Black;
}
