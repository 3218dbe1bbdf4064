using UnityEngine;

/// <summary>
/// What the player carries, on "PlayerData".
/// </summary>
public class Bag : MonoBehaviour
{
    public int Food;
    public int RedPlant;
    public int GreenPlant;
    public int BluePlant;
    public int Serum;
    public int GearPiece;
    public int Alloy;
    public int Rubber;
    public int Gear;
    public int ProtectiveClothing;
    // Weapon slot n is Weapon[n - 1]: x = type, y = rounds per load; all zero for an empty slot.
    public Vector4[] Weapon = new Vector4[10];
}
