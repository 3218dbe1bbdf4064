/*
 * Tests the base buttons on "1". Buying a suit costs 1000 food, and a serum takes one plant of
 * each colour. A crafted exoskeleton takes 5 pieces and 25 of each material and goes into the
 * first empty slot. Recovery costs 500 food and clears poison. Each lacking case warns and spends
 * nothing, and the checks also cover the first-frame key and the rect and label updates.
 */
using UnityEngine;
using Xunit;

public class BaseTests : Play
{
    [Fact]
    public void BuyingASuitCostsAThousandFood()
    {
        // The label shows food on hand over the price, here 3000 from Scene.Build over 1000.
        Assert.Contains("3000/1000物资", Do("BPS"));
        Do("BuyPs");
        Assert.Equal(2000, PD<Bag>().Food);
        Assert.Equal(2, PD<Bag>().ProtectiveClothing);
        Assert.False(Shown("BuyPS(Clone)"));
        Do("BPS", "DontBuyPs");
        Assert.False(Shown("BuyPS(Clone)"));
    }

    [Fact]
    public void ASuitWithTooLittleFoodWarns()
    {
        // 999 is one below the price, so the buy fails, the panel stays open and the suit count
        // stays at 1.
        PD<Bag>().Food = 999;
        Assert.Contains("Warning(Clone): 你物资不够啊", Do("BPS", "BuyPs"));
        Assert.Equal(1, PD<Bag>().ProtectiveClothing);
        Assert.True(Shown("BuyPS(Clone)"));
    }

    [Fact]
    public void ASerumTakesOnePlantOfEachColour()
    {
        // Scene.Build gives one plant of each colour, so one serum uses all three and takes serums
        // from 1 to 2.
        Assert.Contains("红色植物1/1", Do("CreateSerum"));
        Do("Make");
        Assert.Equal(2, PD<Bag>().Serum);
        Assert.Equal(0, PD<Bag>().RedPlant + PD<Bag>().GreenPlant + PD<Bag>().BluePlant);
        Assert.False(Shown("CreateSerum(Clone)"));
        Do("CreateSerum", "NotYet");
        Assert.False(Shown("CreateSerum(Clone)"));
    }

    [Fact]
    public void AMissingPlantWarns()
    {
        PD<Bag>().GreenPlant = 0;
        Assert.Contains("Warning(Clone): 你材料不够啊", Do("CreateSerum", "Make"));
        Assert.Equal(1, PD<Bag>().Serum);
        Assert.Equal(1, PD<Bag>().RedPlant);
    }

    [Fact]
    public void CraftingPutsEachExoskeletonIntoTheFirstEmptySlot()
    {
        // 10 pieces and 50 of each material pay for exactly two crafts. They fill EXS2 and EXS3
        // because EXS1 is taken, EXS4 stays empty, and the rolled y falls between 1 and 6.
        PD<Bag>().GearPiece = 10;
        PD<Bag>().Alloy = PD<Bag>().Rubber = PD<Bag>().Gear = 50;
        Assert.Contains("机械龙骨碎片10/5", Do("CreateExo"));
        Do("CExo", "CreateExo", "CExo");
        Assert.Equal(0, PD<Bag>().GearPiece + PD<Bag>().Alloy + PD<Bag>().Rubber + PD<Bag>().Gear);
        Assert.Equal(1, PD<SpecialGearBag>().EXS2.x);
        Assert.InRange(PD<SpecialGearBag>().EXS2.y, 1, 6);
        Assert.Equal(1, PD<SpecialGearBag>().EXS3.x);
        Assert.Equal(0, PD<SpecialGearBag>().EXS4.x);
        Assert.False(Shown("CreateExo(Clone)"));
        Do("CreateExo", "NCExo");
        Assert.False(Shown("CreateExo(Clone)"));
    }

    [Fact]
    public void CraftingWithoutMaterialsWarns()
    {
        // 24 rubber is one short of 25, so nothing is spent and the pieces stay at Build's 7.
        PD<Bag>().Rubber = 24;
        Assert.Contains("Warning(Clone): 你材料不够啊", Do("CreateExo", "CExo"));
        Assert.Equal(7, PD<Bag>().GearPiece);
        Assert.Equal(0, PD<SpecialGearBag>().EXS2.x);
    }

    [Fact]
    public void CraftingIntoAFullBagWarns()
    {
        SpecialGearBag gear = PD<SpecialGearBag>();
        // All nine free slots are filled, so the craft has nowhere to go; EXS1 and EXS10 keep
        // their values.
        gear.EXS2 = gear.EXS3 = gear.EXS4 = gear.EXS5 = gear.EXS6 = gear.EXS7 = gear.EXS8 = gear.EXS9 = gear.EXS10 = new Vector4(3, 1, 1, 1);
        Assert.Contains("Warning(Clone): 背包装不下了", Do("CreateExo", "CExo"));
        Assert.Equal(1, gear.EXS1.x);
        Assert.Equal(3, gear.EXS10.x);
    }

    [Fact]
    public void TheDeathShopOpensAndCloses()
    {
        Assert.Contains("SellExo", Do("BuyAndSell"));
        Do("ExitDeS");
        Assert.False(Shown("DeathShop(Clone)"));
        // BuyDAItem has no base button or UIPrefab field, so it is opened by name.
        Assert.Contains("ExitBDAI", Do("open BuyDAItem"));
        Do("ExitBDAI");
        Assert.False(Shown("BuyDAItem(Clone)"));
    }

    [Fact]
    public void RecoveryCostsFiveHundredFoodAndClearsBlackBlood()
    {
        // 40 poison gives something to cure, and the 500 cost takes food from 3000 to 2500.
        PD<PlayerData>().BlackBlood = 40;
        Assert.Contains("3000/500物资", Do("BuyAndSell", "BDRecovery"));
        Do("Recovery");
        Assert.Equal(2500, PD<Bag>().Food);
        Assert.Equal(0, PD<PlayerData>().BlackBlood);
        Do("NRecovery");
        Assert.False(Shown("BDRecovery(Clone)"));
    }

    [Fact]
    public void RecoveryWarnsWithNothingToCureOrTooLittleFood()
    {
        // Poison starts at 0, so recovery warns and costs nothing. Then 499 food is one below the
        // price.
        Assert.Contains("Warning(Clone): 你不需要治疗", Do("BuyAndSell", "BDRecovery", "Recovery"));
        Assert.Equal(3000, PD<Bag>().Food);
        PD<Bag>().Food = 499;
        PD<PlayerData>().BlackBlood = 10;
        Assert.Contains("Warning(Clone): 你物资不够啊", Do("Recovery"));
        Assert.Equal(10, PD<PlayerData>().BlackBlood);
    }

    [Fact]
    public void TheKeyIsMadeOnTheFirstFrameAndTestRollsGear()
    {
        // Both key holders, the "Test" button's and OtherData's, must be set after Build's single
        // frame. Clicking Test changes that key but crafts no exoskeleton.
        NewGameGetKey test = GameObject.Find("Test").GetComponent<NewGameGetKey>();
        Vector3 key = test.Key;
        Assert.NotEqual(new Vector3(0, 0, 0), key);
        Assert.NotEqual(new Vector3(0, 0, 0), OD<NewGameGetKey>().Key);
        Do("Test");
        Assert.NotEqual(key, test.Key);
        Assert.Equal(0, PD<SpecialGearBag>().EXS2.x);
    }

    [Fact]
    public void TextsAndRectsFollowTheScreenAndTheBag()
    {
        RectTransform bps = (RectTransform)GameObject.Find("BPS").transform;
        Assert.Equal(-768, bps.offsetMin.x, 2);
        Assert.Equal(-399.6, bps.offsetMin.y, 2);
        Assert.Equal(-324, bps.offsetMax.y, 2);
        // After the width becomes 1000, the next frames must move the rect to -400 and -100, and
        // the label must show the changed food.
        Screen.width = 1000;
        PD<Bag>().Food = 1234;
        Assert.Contains("1234/1000物资", Do("BPS"));
        Assert.Equal(-400, bps.offsetMin.x, 2);
        Assert.Equal(-100, bps.offsetMax.x, 2);
    }
}
