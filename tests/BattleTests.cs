/*
 * Tests how a step in the death area starts a battle. The enemy is picked by distance, bosses are
 * met once per visit, and the special skill turns on only for the right sect, skill and equipped
 * weapon type. Each battle resets bullets and refills SP.
 */
using UnityEngine;
using Xunit;

public class BattleTests : Play
{
    [Fact]
    public void AStepStartsABattleAgainstAnEnemyOfItsDistance()
    {
        // NullUI and DeadMenu are opened first so the test can check that a battle removes them.
        Do("open InDeathArea", "InDA", "open NullUI", "open DeadMenu");
        PD<PlayerData>().SP = 0;
        Do("WalkDA");
        Assert.True(Shown("BattleMenu(Clone)"));
        Assert.False(Shown("NullUI(Clone)") || Shown("DeadMenu(Clone)"));
        Assert.Contains(OD<Enemy>().BEnemy, new[] { 501, 502 });
        Assert.NotNull(OD<Enemy>().Ename);
        Assert.True(OD<Battle>().EHP > 0);
        Assert.Equal(OD<Enemy>().EHP, OD<Battle>().EHP);
        Assert.Equal(50, PD<PlayerData>().SP);
        Assert.Equal(6, OD<Battle>().Bullet);
        Assert.True(OD<Battle>().PlayerRound && OD<Battle>().isBattle);
        Assert.False(OD<Battle>().SpecialSkill);
        // Distance sets the enemy pool: near the start it is 501 or 502, after 31 it is 503 or
        // 504, and after 61 it is 505 or 506.
        OD<Bonus>().WalkCount = 31;
        Do("WalkDA");
        Assert.Contains(OD<Enemy>().BEnemy, new[] { 503, 504 });
        OD<Bonus>().WalkCount = 61;
        Do("WalkDA");
        Assert.Contains(OD<Enemy>().BEnemy, new[] { 505, 506 });
    }

    [Fact]
    public void EachBossIsMetOncePerRun()
    {
        Do("open InDeathArea", "InDA");
        // Stepping from 19 meets boss 512 with over 400 HP. A second time gives an ordinary enemy.
        OD<Bonus>().WalkCount = 19;
        Do("WalkDA");
        Assert.Equal(512, OD<Enemy>().BEnemy);
        Assert.True(OD<Enemy>().EHP > 400);
        OD<Bonus>().WalkCount = 19;
        Do("WalkDA");
        Assert.Contains(OD<Enemy>().BEnemy, new[] { 501, 502 });
        // A count of 1 makes ExitDA leave the area. Re-entering starts a new visit, so the boss
        // appears again.
        OD<Bonus>().WalkCount = 1;
        Do("ExitDA", "open InDeathArea", "InDA");
        OD<Bonus>().WalkCount = 19;
        Do("WalkDA");
        Assert.Equal(512, OD<Enemy>().BEnemy);
    }

    [Theory]
    [InlineData(2, 1, 0, 2, 1, true)]
    [InlineData(2, 0, 1, 2, 2, true)]
    [InlineData(1, 1, 0, 2, 1, false)]
    [InlineData(2, 0, 0, 2, 1, false)]
    [InlineData(2, 1, 0, 1, 1, false)]
    public void TheSpecialSkillNeedsSectSkillAndATypeTwoWeapon(int sect, int asS2, int asS4, float type, int equipped, bool on)
    {
        // In the rows, the skill is on only with sect 2, either AsS2 or AsS4 set, and a type 2
        // weapon held in either hand. Then Skill2Time is 3, otherwise 0.
        OD<SetGameMenu>().NowSect = sect;
        PD<PlayerData>().AsS2 = asS2;
        PD<PlayerData>().AsS4 = asS4;
        PD<Bag>().Weapon[1] = new Vector4(type, 2, 0, 0);
        if (equipped == 1)
        {
            OD<SetGameMenu>().NowEquip1 = 2;
        }
        else
        {
            OD<SetGameMenu>().NowEquip2 = 2;
        }
        Do("open InDeathArea", "InDA", "WalkDA");
        Assert.Equal(on, OD<Battle>().SpecialSkill);
        Assert.Equal(on ? 3 : 0, OD<Battle>().Skill2Time);
    }
}
