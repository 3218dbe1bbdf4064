using UnityEngine;

/// <summary>
/// Scene changes and the start of a fight, on "OtherData".
/// </summary>
public class InStory : MonoBehaviour
{
    GameObject UD;

    void Start()
    {
        UD = GameObject.Find("UIdata");
    }

    /// <summary>
    /// The full-screen black fade over a scene change, gone after two seconds.
    /// </summary>
    public void InsBlack()
    {
        Destroy(Instantiate(UD.GetComponent<UIPrefab>().Black, GameObject.Find("1").transform), 2);
    }

    /// <summary>
    /// Loads the weapon in hand: 1 is SetGameMenu.NowEquip1 and 2 is NowEquip2.
    /// </summary>
    public void Reload()
    {
        if (GetComponent<Battle>().NowWeapon == 1)
        {
            GetComponent<Battle>().Bullet = (int)GetComponent<Battle>().GetWeaponV(GetComponent<SetGameMenu>().NowEquip1).y;
        }
        else if (GetComponent<Battle>().NowWeapon == 2)
        {
            GetComponent<Battle>().Bullet = (int)GetComponent<Battle>().GetWeaponV(GetComponent<SetGameMenu>().NowEquip2).y;
        }
    }

    // The player has the first round.
    public void isPlayerRound()
    {
        GetComponent<Battle>().PlayerRound = true;
    }
}
