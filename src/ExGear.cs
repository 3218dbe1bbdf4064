using UnityEngine;

/// <summary>
/// The gear worn, on "PlayerData".
/// </summary>
public class ExGear : MonoBehaviour
{
    // The slot number of the exoskeleton worn, 0 for none.
    public int NowEquipExoskeleton;
}
