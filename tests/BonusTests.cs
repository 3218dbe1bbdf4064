/*
 * Tests the three areas entered through confirm panels. The underground ruin goes 100 metres per
 * step down to 800. The plant hunt charges a ticket of 100 to 500 food and runs out after 12 hours
 * or 6 baits. In the death area, steps add poison that a suit halves, serums and spare suits
 * restore, leaving goes back 5 km, and too much poison kills. The first visit to the hunt or death
 * area shows a one-time message.
 */
using UnityEngine;
using Xunit;

public class BonusTests : Play
{
    [Fact]
    public void TheRuinGoesDownToTheCoreAndLeaves()
    {
        Do("open InUnderWorld");
        string screen = Do("InUW");
        Assert.False(Shown("InUnderWorld(Clone)"));
        Assert.Contains("地下100米", screen);
        Assert.Contains(OD<Bonus>().UWStr[0], screen);
        // The first screen showed UWStr[0] at 100 m. Each of six further walks shows the next
        // line, down to UWStr[6].
        for (int depth = 2; depth <= 7; depth++)
        {
            screen = Do("WalkUW");
            Assert.Contains(OD<Bonus>().UWStr[depth - 1], screen);
        }
        // The eighth screen, at 800 m, is the bottom: a leave notice appears and WalkUW is
        // switched off.
        screen = Do("WalkUW");
        Assert.Contains("地下800米", screen);
        Assert.Contains("科研人员请尽快撤离", screen);
        Assert.Contains("WalkUW [off]", screen);
        Do("ExitUW");
        Assert.False(Shown("UnderWorld(Clone)"));
        Assert.Equal(0, OD<Bonus>().NowPosition);
        // NinUW declines and closes the entry panel without entering.
        Do("open InUnderWorld", "NinUW");
        Assert.False(Shown("InUnderWorld(Clone)"));
        Assert.False(Shown("UnderWorld(Clone)"));
    }

    [Fact]
    public void AHuntPaysTheTicketAndShowsTheTutorialOnce()
    {
        string screen = Do("open InExArea");
        int price = OD<SetSpecialUI>().CYPrice;
        Assert.InRange(price, 100, 500);
        Assert.Contains("今天的门票价格是" + price, screen);
        Assert.Contains("InBM [off]", screen);
        // Entering charges the ticket, opens the hunt and target panels, and shows the one-time
        // guide message.
        screen = Do("InEA");
        Assert.Equal(3000 - price, PD<Bag>().Food);
        Assert.True(Shown("PlantHunt(Clone)") && Shown("SelectHunt(Clone)"));
        Assert.False(Shown("InExArea(Clone)"));
        Assert.Contains("WarningMini(Clone): 猎团领队", screen);
        Assert.Contains("距离撤离还有:12小时\n", screen);
        Assert.Contains("剩余诱饵:6份", screen);
        Do("ExitPH");
        Assert.False(Shown("PlantHunt(Clone)"));
        // The second entry is charged whatever price is in effect, read again just before
        // entering.
        int second = OD<SetSpecialUI>().CYPrice;
        Do("open InExArea", "InEA");
        Assert.Equal(3000 - price - second, PD<Bag>().Food);
        // Only one guide message exists after two hunts, so it shows on the first hunt only.
        Assert.Equal(1, Count("WarningMini(Clone)"));
        Do("ExitPH", "open InExArea", "NinEA");
        Assert.False(Shown("InExArea(Clone)"));
        Assert.False(Shown("PlantHunt(Clone)"));
    }

    [Fact]
    public void AHuntNeedsMoreFoodThanThePrice()
    {
        Do("open InExArea");
        // Food equal to the price is refused, so more than the price is needed.
        PD<Bag>().Food = OD<SetSpecialUI>().CYPrice;
        Assert.Contains("Warning(Clone): 小哥，你的物资不够啊", Do("InEA"));
        Assert.False(Shown("PlantHunt(Clone)"));
    }

    [Fact]
    public void ExploringUntilTimeOrBaitIsOutThenRetreats()
    {
        Do("open InExArea", "InEA");
        Bag bag = PD<Bag>();
        Bonus hunt = OD<Bonus>();
        string screen = Scene.Show();
        // The loop is capped at 12 clicks because time runs out after 12 hours. The hunt retreats
        // once NowTime reaches 12 or NowBait reaches 6.
        for (int clicks = 0; !screen.Contains("WalkPHT: 撤离"); clicks++)
        {
            Assert.True(clicks < 12);
            screen = Do("WalkPH");
        }
        Assert.True(hunt.NowTime == 12 || hunt.NowBait == 6);
        // Each bait spent is one plant gained over the three that Scene.Build gives.
        Assert.Equal(hunt.NowBait, bag.RedPlant + bag.GreenPlant + bag.BluePlant - 3);
        Assert.Contains("距离撤离还有:" + (12 - hunt.NowTime) + "小时", screen);
        Assert.Contains("剩余诱饵:" + (6 - hunt.NowBait) + "份", screen);
        // Clicking the retreat button leaves the hunt and resets the time to 0.
        Do("WalkPH");
        Assert.False(Shown("PlantHunt(Clone)"));
        Assert.Equal(0, hunt.NowTime);
    }

    [Theory]
    [InlineData(12, 0, "撤离")]
    [InlineData(0, 6, "撤离")]
    [InlineData(11, 5, "探索")]
    public void EitherTimeOrBaitOutTurnsExploreIntoRetreat(int time, int bait, string label)
    {
        Do("open InExArea", "InEA");
        OD<Bonus>().NowTime = time;
        OD<Bonus>().NowBait = bait;
        Assert.Contains("WalkPHT: " + label, Do(""));
    }

    [Fact]
    public void AStepInTheDeathArea()
    {
        Do("open InDeathArea");
        // Engine.Click is used instead of Do so the Black panel is seen before any frames run. Two
        // seconds later it is gone.
        Engine.Click("InDA");
        Assert.True(Shown("Black(Clone)"));
        Engine.Run(2);
        Assert.False(Shown("Black(Clone)"));
        string screen = Scene.Show();
        Assert.Contains("距离安全区1公里", screen);
        Assert.Contains("WarningMini(Clone): 旅人:", screen);
        Assert.False(Shown("InDeathArea(Clone)"));
        Do("WalkDA");
        // The visit starts at 1 km with a count of 1, so one walk makes it 2 and starts a battle.
        Assert.Equal(2, OD<Bonus>().WalkCount);
        Assert.True(Shown("BattleMenu(Clone)"));
        Do("ExitDA", "open InDeathArea", "InDA");
        Assert.Equal(1, Count("WarningMini(Clone)"));
        Do("open InDeathArea", "NinDA");
        Assert.False(Shown("InDeathArea(Clone)"));
    }

    [Theory]
    [InlineData(100, 5, 95)]
    [InlineData(0, 10, 0)]
    public void PoisonIsHalvedByASuitThatWearsDown(int suit, float poison, int suitAfter)
    {
        // A step adds 10 poison. A suit at 100 halves it to 5 and drops to 95, while with a suit
        // at 0 all 10 land.
        OD<Bonus>().ProtectSuit = suit;
        Do("open InDeathArea", "InDA", "WalkDA");
        Assert.Equal(poison, PD<PlayerData>().BlackBlood);
        Assert.Equal(suitAfter, OD<Bonus>().ProtectSuit);
    }

    [Theory]
    [InlineData(12, 7, true)]
    [InlineData(5, 1, false)]
    public void GoingBackIsFiveKilometresAndLeavesAtFiveOrLess(int from, int to, bool stays)
    {
        Do("open InDeathArea", "InDA");
        // Going back subtracts 5: 12 becomes 7 and the area stays. From 5, the count ends at 1 and
        // the area closes.
        OD<Bonus>().WalkCount = from;
        Do("ExitDA");
        Assert.Equal(to, OD<Bonus>().WalkCount);
        Assert.Equal(stays, Shown("DeathArea(Clone)"));
    }

    [Fact]
    public void ExploringMayStartABattleWithoutMoving()
    {
        Do("open InDeathArea", "InDA");
        // Exploring may start a battle, so the test tries up to ten times; the distance never
        // changes.
        for (int tries = 0; !Shown("BattleMenu(Clone)"); tries++)
        {
            Assert.True(tries < 10);
            Do("ExploreDA");
        }
        Assert.Equal(1, OD<Bonus>().WalkCount);
    }

    [Fact]
    public void TheLastStepNeedsTheStory()
    {
        Do("open InDeathArea", "InDA");
        // 99 is the last step. It stays off until Story is high enough, as at 10000.
        OD<Bonus>().WalkCount = 99;
        Assert.Contains("WalkDA [off]", Do(""));
        PD<PlayerData>().Story = 10000;
        Assert.DoesNotContain("WalkDA [off]", Do(""));
    }

    [Fact]
    public void ASpareSuitReplacesAWornOne()
    {
        // With the suit at 100 the spare is kept. At 95 it is used, taking spares from 1 to 0 and
        // the suit back to 100.
        Do("open InDeathArea", "InDA", "ChangePS");
        Assert.Equal(1, PD<Bag>().ProtectiveClothing);
        OD<Bonus>().ProtectSuit = 95;
        Assert.Contains("PST: 更换防护服(0/1)", Do("ChangePS"));
        Assert.Equal(100, OD<Bonus>().ProtectSuit);
    }

    [Theory]
    [InlineData(30, 5)]
    [InlineData(20, 0)]
    public void ASerumTakesAQuarterOfMaxHPOfPoison(float poison, float left)
    {
        // A serum removes 25, a quarter of MaxHP 100: 30 becomes 5, and 20 stops at 0.
        Do("open InDeathArea", "InDA");
        PD<PlayerData>().BlackBlood = poison;
        Assert.Contains("UST: 使用血清(0/1)", Do("UseSerum"));
        Assert.Equal(left, PD<PlayerData>().BlackBlood);
    }

    [Theory]
    [InlineData("WalkDA")]
    [InlineData("ExploreDA")]
    public void TooMuchPoisonKills(string step)
    {
        Do("open InDeathArea", "InDA");
        // 99 poison plus any step's poison ends the run, so death comes before any battle and the
        // count stays at 1.
        PD<PlayerData>().BlackBlood = 99;
        // A seed whose next roll would start a battle on exploring.
        Random.InitState(2);
        Assert.Contains("DeadMenu(Clone): 你因器官衰竭而死", Do(step));
        Assert.Equal(1, OD<Bonus>().WalkCount);
        Assert.False(Shown("BattleMenu(Clone)"));
    }
}
