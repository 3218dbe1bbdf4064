using UnityEngine;

/// <summary>
/// The bag panel's pages, on "PlayerData". The list of items on the panel is not here.
/// </summary>
public class BagDetail : MonoBehaviour
{
    public int Page;
    public int MaxPage;

    /// <summary>
    /// Eight kinds of item to a page, at least one page, and back to page 1.
    /// </summary>
    public void GetMaxPageByButton()
    {
        Bag bag = GetComponent<Bag>();
        int Kinds = 0;
        foreach (int Count in new int[] { bag.Food, bag.RedPlant, bag.GreenPlant, bag.BluePlant, bag.Serum, bag.GearPiece, bag.Alloy, bag.Rubber, bag.Gear, bag.ProtectiveClothing })
        {
            if (Count > 0)
            {
                Kinds++;
            }
        }
        foreach (Vector4 W in bag.Weapon)
        {
            if (W.x != 0)
            {
                Kinds++;
            }
        }
        MaxPage = (Kinds + 7) / 8;
        if (MaxPage < 1)
        {
            MaxPage = 1;
        }
        Page = 1;
    }
}
