using UnityEngine;

/// <summary>
/// The state of a fight, on "OtherData". The fight itself is the battle menu's.
/// </summary>
public class Battle : MonoBehaviour
{
    GameObject PD;

    public bool isBattle;
    // The weapon in hand: 1 or 2, for SetGameMenu.NowEquip1 or NowEquip2.
    public int NowWeapon;
    public int Bullet;
    public bool PlayerRound;
    public int EHP;
    public bool SpecialSkill;
    public int Skill2Time;

    void Start()
    {
        PD = GameObject.Find("PlayerData");
    }

    /// <summary>
    /// The weapon in Bag slot n (from 1), all zero for 0 or a slot that holds nothing.
    /// </summary>
    public Vector4 GetWeaponV(int n)
    {
        if (n >= 1 && n <= PD.GetComponent<Bag>().Weapon.Length)
        {
            return PD.GetComponent<Bag>().Weapon[n - 1];
        }
        return new Vector4(0, 0, 0, 0);
    }
}
