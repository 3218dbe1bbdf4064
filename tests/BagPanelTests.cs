/*
 * Tests the exoskeleton bag as reached from the death shop's sell button and from the upgrade
 * panel. They cover selling for food, paging to slots six to ten and upgrade costs by level tier,
 * and check that the bag, status and skill buttons in each area open one panel each. The numbers
 * count from the save Scene.Build sets: 3000 food, with a level 1 exoskeleton worn in slot 1.
 */
using UnityEngine;
using Xunit;

public class BagPanelTests : Play
{
    [Fact]
    public void SellingAnExoskeletonPaysItsPriceAndTakesItOff()
    {
        PD<SpecialGearBag>().EXS1.x = 10;
        // The page is set to 2 before opening, so the later check that it reads 1 shows the bag
        // resets to page 1 when shown.
        PD<SetExGearBag>().EXSBagPage = 2;
        // SellExo is clicked twice, and only one copy of the bag must result.
        Do("BuyAndSell", "SellExo", "SellExo");
        Assert.Equal(1, Count("EXSBag(Clone)"));
        Assert.Equal(1, PD<SetExGearBag>().EXSBagPage);
        // A level 10 exoskeleton sells for 140, which takes food from 3000 to 3140 below.
        // Declining with DONTSE leaves the level at 10.
        Assert.Contains("SECT: 出售该外骨骼可以获得140份物资", Do("ExoSlot1"));
        Do("DONTSE");
        Assert.False(Shown("SellExoConfig(Clone)"));
        Assert.Equal(10, PD<SpecialGearBag>().EXS1.x);
        Do("ExoSlot1", "ConfigSE");
        Assert.Equal(3140, PD<Bag>().Food);
        Assert.Equal(new Vector4(0, 0, 0, 0), PD<SpecialGearBag>().EXS1);
        // Selling the worn slot also clears the worn index; the next test sells slot 2 and keeps
        // it at 1.
        Assert.Equal(0, PD<ExGear>().NowEquipExoskeleton);
        Assert.False(Shown("SellExoConfig(Clone)"));
        Do("ExitEXS");
        Assert.False(Shown("EXSBag(Clone)"));
        Assert.False(OD<Bonus>().SellExo);
    }

    [Fact]
    public void SellingAnotherExoskeletonKeepsTheWornOne()
    {
        PD<SpecialGearBag>().EXS2 = new Vector4(3, 1, 1, 1);
        Do("BuyAndSell", "SellExo", "ExoSlot2", "ConfigSE");
        Assert.Equal(0, PD<SpecialGearBag>().EXS2.x);
        Assert.Equal(1, PD<ExGear>().NowEquipExoskeleton);
    }

    [Fact]
    public void PageTwoHoldsSlotsSixToTen()
    {
        // Page 2 shows EXS6 to EXS10, so EXS7 appears in its second slot and chooses index 7. The
        // empty first slot chooses nothing.
        PD<SpecialGearBag>().EXS7 = new Vector4(4, 2, 1, 1);
        string screen = Do("ExoLvUp", "NextEXS", "NextEXS");
        Assert.Equal(2, PD<SetExGearBag>().EXSBagPage);
        Assert.Contains("ExoSlot1: 空", screen);
        Assert.Contains("ExoSlot2: 外骨骼 Lv.4", screen);
        Do("ExoSlot1");
        Assert.Equal(0, OD<Bonus>().ChooseExo);
        Do("ExoSlot2");
        Assert.Equal(7, OD<Bonus>().ChooseExo);
        Assert.Equal(PD<SpecialGearBag>().EXS7, OD<Bonus>().CES);
        Assert.True(Shown("ExoLvUp(Clone)"));
        // NELU closes the upgrade panel and clears the choice; paging back shows slot 1's level 1
        // exoskeleton again.
        Assert.Contains("ExoSlot1: 外骨骼 Lv.1", Do("NELU", "LastEXS", "LastEXS"));
        Assert.Equal(0, OD<Bonus>().ChooseExo);
    }

    [Theory]
    [InlineData(1, 2, 5)]
    [InlineData(20, 3, 8)]
    [InlineData(40, 4, 10)]
    public void AnUpgradeCostsItsLevelsTier(int level, int pieces, int each)
    {
        // The rows give the cost tiers: level 1 costs 2 pieces and 5 of each material, level 20
        // costs 3 and 8, and level 40 costs 4 and 10. Exactly the cost is given, so one upgrade
        // leaves all four at 0 and a second warns and keeps the level.
        PD<SpecialGearBag>().EXS1.x = level;
        Bag bag = PD<Bag>();
        bag.GearPiece = pieces;
        bag.Alloy = bag.Rubber = bag.Gear = each;
        string screen = Do("ExoLvUp", "ExoSlot1");
        Assert.Contains("需要消耗" + pieces + "/" + pieces + "份机械龙骨碎片", screen);
        Assert.Contains(each + "/" + each + "份高密度合金", screen);
        Do("ELU");
        Assert.Equal(level + 1, PD<SpecialGearBag>().EXS1.x);
        Assert.Equal(0, bag.GearPiece + bag.Alloy + bag.Rubber + bag.Gear);
        Assert.False(Shown("ExoLvUp(Clone)"));
        Assert.Equal(0, OD<Bonus>().ChooseExo);
        Assert.Contains("Warning(Clone): 你材料不够啊", Do("ExoSlot1", "ELU"));
        Assert.Equal(level + 1, PD<SpecialGearBag>().EXS1.x);
    }

    [Fact]
    public void LevelFiftyCanNoLongerBeUpgraded()
    {
        PD<SpecialGearBag>().EXS1.x = 50;
        string screen = Do("ExoLvUp", "ExoSlot1");
        Assert.Contains("ELUT: 该外骨骼已无法升级", screen);
        // At level 50 the label says no further upgrade is possible, and the ELU button is
        // switched off.
        Assert.Contains("ELU [off]", screen);
        Do("NELU");
        Assert.False(Shown("ExoLvUp(Clone)"));
    }

    [Theory]
    [InlineData("InUnderWorld", "InUW", "UW")]
    [InlineData("InExArea", "InEA", "PH")]
    [InlineData("InDeathArea", "InDA", "DA")]
    public void BagStatusAndSkillPanelsOpenOnce(string entry, string enter, string place)
    {
        Do("open " + entry, enter);
        // The page is set out of place first. Opening the bag must bring it back to 1 of 2.
        PD<BagDetail>().Page = 2;
        Do("Bag" + place, "Bag" + place, "Status" + place, "Status" + place, "Skill" + place, "Skill" + place);
        Assert.Equal(1, Count("BagDetail(Clone)"));
        Assert.Equal(1, Count("StatusMenu(Clone)"));
        Assert.Equal(1, Count("SkillMenu(Clone)"));
        Assert.Equal(2, PD<BagDetail>().MaxPage);
        Assert.Equal(1, PD<BagDetail>().Page);
    }
}
