/*
 * Sets up a whole game scene in the stub engine and drives it from text. Build creates the
 * starting save on "PlayerData" and "OtherData", a canvas "1" holding the base buttons, and an
 * inactive "Prefabs" tree of panel templates built from Panels. It then points UIPrefab at those
 * templates and runs one frame. Do takes one input line: it clicks a button by name or copies a
 * panel under "1", advances 1.5 seconds and returns Show's indented listing of what is visible,
 * which the tests check. Build must run before Prefab, Do or Show, since all three read Prefabs or
 * "1".
 */
using System.Text;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The engine's part: builds the scene the scripts look up, with its starting save, clicks buttons
/// or opens panels as named, runs frames and prints the screen under "1".
/// </summary>
public static class Scene
{
    // The panels, kept under an inactive object as prefabs are. A child named with ">" holds the
    // next one; a name starting with GMT or ending in T is a Text, any other a Button.
    static readonly string[] Panels =
    {
        "InUnderWorld IUWT InUW NinUW",
        "UnderWorld GMTUW GMTUW2 WalkUW ExitUW StatusUW BagUW SkillUW",
        "InExArea IEAT InEA InBM NinEA",
        "PlantHunt GMTPH WalkPH>WalkPHT ExitPH StatusPH BagPH SkillPH",
        "InDeathArea IDAT InDA NinDA",
        "DeathArea GMTDA GMTDA2 WalkDA ExploreDA ExitDA StatusDA BagDA SkillDA ChangePS>PST UseSerum>UST",
        "DeathShop SellGoods BuyGoods SellExo BDRecovery ExitDeS",
        "BuyDAItem BDAIT ExitBDAI",
        "BuyPS BPST BuyPs DontBuyPs",
        "CreateSerum CST Make NotYet",
        "CreateExo CExoT CExo NCExo",
        "BDRecovery BDRT Recovery NRecovery",
        "SellExoConfig SECT ConfigSE DONTSE",
        "ExoLvUp ELUT ELU NELU",
        "StatusMenu", "BagDetail", "SkillMenu", "BattleMenu", "SelectHunt", "NullUI", "DeadMenu", "Warning", "WarningMini", "Black",
    };

    /// <summary>
    /// Only this root is inactive. The panels under it keep activeSelf true, and Instantiate copies
    /// each object's own flag, so a clone placed under "1" is visible at once.
    /// </summary>
    public static GameObject Prefabs;

    public static void Build()
    {
        // Each GameObject constructor adds the object to Engine.roots, so Reset is called before
        // the first object is made.
        Engine.Reset();
        GameObject UD = new GameObject("UIdata");
        UD.AddComponent<UIdata>();
        UIPrefab ui = UD.AddComponent<UIPrefab>();

        GameObject PD = new GameObject("PlayerData");
        PlayerData player = PD.AddComponent<PlayerData>();
        // HP and SP start full. The battle tests expect SP 0 to come back as 50 after a step,
        // which is MaxSP here.
        player.Name = "旅人";
        player.HP = player.MaxHP = 100;
        player.SP = player.MaxSP = 50;
        Bag bag = PD.AddComponent<Bag>();
        // The tests count from these numbers. For example, 3000 less a 1000 suit leaves 2000, and
        // 3000 plus 140 for a sold exoskeleton gives 3140.
        bag.Food = 3000;
        bag.RedPlant = bag.GreenPlant = bag.BluePlant = 1;
        bag.Serum = 1;
        bag.ProtectiveClothing = 1;
        // These amounts pay for one crafted exoskeleton but not two. The crafting tests show a
        // craft takes 5 pieces and 25 of each material, since 10 and 50 reach zero after two
        // crafts.
        bag.GearPiece = 7;
        bag.Alloy = bag.Rubber = bag.Gear = 30;
        bag.Weapon[0] = new Vector4(1, 6, 0, 0);
        // x is the level, which the tests set directly; slot 1 is the one worn, because
        // NowEquipExoskeleton is 1.
        PD.AddComponent<SpecialGearBag>().EXS1 = new Vector4(1, 2, 4.5f, 3.2f);
        PD.AddComponent<ExGear>().NowEquipExoskeleton = 1;
        PD.AddComponent<BagDetail>();
        PD.AddComponent<SetExGearBag>();

        // This object has no components; only its name exists to be found.
        new GameObject("SaveData");

        GameObject OD = new GameObject("OtherData");
        OD.AddComponent<SetSpecialUI>();
        OD.AddComponent<NewGameGetKey>();
        OD.AddComponent<TalkStr>();
        // The poison test shows a suit at 100 halves a step's poison and loses 5 points.
        OD.AddComponent<Bonus>().ProtectSuit = 100;
        OD.AddComponent<InStory>();
        OD.AddComponent<Battle>();
        OD.AddComponent<Enemy>();
        // With sect 1 the special skill stays off; the battle tests need sect 2 to turn it on.
        SetGameMenu menu = OD.AddComponent<SetGameMenu>();
        menu.NowSect = 1;
        menu.NowEquip1 = 1;

        // Do copies panels under this canvas and Show lists only its children, so these base
        // buttons always appear on the screen.
        GameObject canvas = new GameObject("1");
        foreach (string name in new[] { "BPS", "CreateSerum", "CreateExo", "ExoLvUp", "BuyAndSell" })
        {
            // Each base button carries the script and a Button on the same object, so clicking it
            // by name reaches that script.
            Add<SetSpecialUI>(name, canvas.transform).AddComponent<Button>();
        }
        // "Test" has its own NewGameGetKey, separate from the one on "OtherData".
        Add<NewGameGetKey>("Test", canvas.transform).AddComponent<Button>();

        Prefabs = new GameObject("Prefabs");
        Prefabs.SetActive(false);
        // Worked example: "WalkPH>WalkPHT" makes a Button WalkPH under PlantHunt with a Text
        // WalkPHT under it. "NotYet" ends in a lowercase t, so it becomes a Button.
        foreach (string line in Panels)
        {
            string[] names = line.Split(' ');
            GameObject panel = new GameObject(names[0]);
            panel.transform.parent = Prefabs.transform;
            // The loop starts at 1 because names[0] is the panel itself. A line with one word,
            // such as "StatusMenu", gives an empty panel.
            for (int i = 1; i < names.Length; i++)
            {
                // parent goes back to the panel for each item, so only the names joined by ">"
                // nest inside one another.
                Transform parent = panel.transform;
                foreach (string name in names[i].Split('>'))
                {
                    // Each name becomes the parent of the next, which nests every ">" one level
                    // deeper.
                    parent = AddItem<SetSpecialUI>(name, parent, name.StartsWith("GMT") || name.EndsWith("T")).transform;
                }
            }
        }
        // The slot panel is built here rather than in Panels because each slot needs both a Text
        // label and a Button.
        GameObject exsBag = new GameObject("EXSBag");
        exsBag.transform.parent = Prefabs.transform;
        for (int i = 1; i <= 5; i++)
        {
            // text is true, so the slot gets a Text from AddItem and then a Button as well. It
            // shows its label and can also be clicked.
            AddItem<SetExGearBag>("ExoSlot" + i, exsBag.transform, true).AddComponent<Button>();
        }
        // The paging and exit items are plain Buttons.
        foreach (string name in new[] { "LastEXS", "NextEXS", "ExitEXS" })
        {
            AddItem<SetExGearBag>(name, exsBag.transform, false);
        }

        // Prefab looks only at direct children by exact name, so any field whose name matches no
        // panel stays null. InUnderWorld, InExArea, InDeathArea and BuyDAItem have no field here,
        // so the tests reach them only with "open".
        ui.Warning = Prefab("Warning");
        ui.WarningMini = Prefab("WarningMini");
        ui.Status = Prefab("StatusMenu");
        ui.SelectBag = Prefab("BagDetail");
        ui.SkillMenu = Prefab("SkillMenu");
        ui.BuyPS = Prefab("BuyPS");
        ui.CreateSerum = Prefab("CreateSerum");
        ui.CreateExo = Prefab("CreateExo");
        ui.ExoskeletonBag = Prefab("EXSBag");
        ui.ExoLvUp = Prefab("ExoLvUp");
        ui.SellExoConfig = Prefab("SellExoConfig");
        ui.DeathShop = Prefab("DeathShop");
        ui.BDRecovery = Prefab("BDRecovery");
        ui.NullUI = Prefab("NullUI");
        ui.DeadMenu = Prefab("DeadMenu");
        ui.DeathArea = Prefab("DeathArea");
        ui.BattleMenu = Prefab("BattleMenu");
        ui.PlantHunt = Prefab("PlantHunt");
        ui.SelectHunt = Prefab("SelectHunt");
        ui.UnderWorld = Prefab("UnderWorld");
        ui.Black = Prefab("Black");
        // One frame runs with the scene complete; the tests expect the key to exist straight after
        // Build.
        Engine.Frame();
    }

    /// <summary>
    /// The new() constraint is there because the stub's AddComponent creates components with new.
    /// </summary>
    static GameObject Add<T>(string name, Transform parent) where T : Component, new()
    {
        GameObject go = new GameObject(name);
        go.transform.parent = parent;
        go.AddComponent<T>();
        return go;
    }

    /// <summary>
    /// text picks either a Text or a Button, never both; EXSBag slots add the Button afterwards.
    /// </summary>
    static GameObject AddItem<T>(string name, Transform parent, bool text) where T : Component, new()
    {
        GameObject go = Add<T>(name, parent);
        if (text)
        {
            go.AddComponent<Text>();
        }
        else
        {
            go.AddComponent<Button>();
        }
        return go;
    }

    /// <summary>
    /// Only the direct children of Prefabs are searched, so a nested item such as "WalkPHT" gives
    /// null. Prefabs must already be set by Build.
    /// </summary>
    public static GameObject Prefab(string name)
    {
        return Prefabs.transform.children.Find(t => t.name == name)?.gameObject;
    }

    /// <summary>
    /// One line of input: a button's name clicks it, "open NAME" puts that panel under "1". Then
    /// 1.5 seconds of frames, and the screen.
    /// </summary>
    public static string Do(string line)
    {
        string said = "";
        // After trimming, "open" must still be followed by a space. A bare "open" is treated as a
        // button name.
        line = line.Trim();
        if (line.StartsWith("open "))
        {
            // Substring(5) drops "open ", so "open InExArea" looks up "InExArea".
            GameObject prefab = Prefab(line.Substring(5));
            if (prefab != null)
            {
                // Each open adds another copy named "<panel>(Clone)"; opening twice gives two.
                Object.Instantiate(prefab, GameObject.Find("1").transform);
            }
            else
            {
                said = "没有这个界面: " + line.Substring(5) + "\n";
            }
        }
        else if (line != "" && !Engine.Click(line))
        {
            said = "没有可以点的按钮: " + line + "\n";
        }
        // Frames run even after a failed line, so the screen always reflects 1.5 seconds of play.
        Engine.Run(1.5f);
        return said + Show();
    }

    /// <summary>
    /// Each active panel directly under "1", and each active object below it with a Text or a
    /// Button, indented by depth, as "name: text", and what a shown warning or dead menu says.
    /// </summary>
    public static string Show()
    {
        StringBuilder screen = new StringBuilder();
        // Only objects under "1" are listed; the inactive templates and data objects never appear.
        foreach (Transform t in GameObject.Find("1").transform.children)
        {
            Show(t, "", screen);
        }
        return screen.ToString();
    }

    static void Show(Transform t, string indent, StringBuilder screen)
    {
        // Returning here also skips every child, so an inactive panel hides its whole subtree.
        if (!t.gameObject.activeSelf)
        {
            return;
        }
        Text text = t.GetComponent<Text>();
        Button button = t.GetComponent<Button>();
        // A warning or dead menu keeps the text it was shown with, as the game's panel would.
        if (text == null && (t.name == "Warning(Clone)" || t.name == "WarningMini(Clone)"))
        {
            // The match is on the clone's name, so only copies of these two templates get this
            // text.
            text = t.gameObject.AddComponent<Text>();
            text.text = GameObject.Find("OtherData").GetComponent<TalkStr>().Warning;
        }
        else if (text == null && t.name == "DeadMenu(Clone)")
        {
            text = t.gameObject.AddComponent<Text>();
            text.text = GameObject.Find("OtherData").GetComponent<TalkStr>().DeadStr;
        }
        // A top-level panel is always listed, even with no Text or Button, such as
        // "NullUI(Clone)". Deeper plain containers are left out, but their children are still
        // walked.
        if (text != null || button != null || indent == "")
        {
            screen.Append(indent + t.name);
            if (text != null)
            {
                // Continuation lines are indented two more spaces. With indent "  ", the text
                // "a\nb" on GMTUW gives "  GMTUW: a" and then "    b". A null text leaves just ":
                // ".
                screen.Append(": " + text.text?.Replace("\n", "\n" + indent + "  "));
            }
            if (button != null && !button.interactable)
            {
                // The tests look for this marker, for example "WalkUW [off]" at the ruin's bottom.
                screen.Append(" [off]");
            }
            screen.Append('\n');
        }
        foreach (Transform child in t.children)
        {
            Show(child, indent + "  ", screen);
        }
    }
}
