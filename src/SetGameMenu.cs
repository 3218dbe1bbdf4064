using UnityEngine;

/// <summary>
/// The player's sect and the Bag weapon slots equipped, on "OtherData".
/// </summary>
public class SetGameMenu : MonoBehaviour
{
    public int NowSect;
    public int NowEquip1;
    public int NowEquip2;
}
