using UnityEngine;

/// <summary>
/// The player's state, on "PlayerData". BlackBlood is the death poison, compared with MaxHP.
/// </summary>
public class PlayerData : MonoBehaviour
{
    public string Name;
    public int HP;
    public int MaxHP;
    public int SP;
    public int MaxSP;
    public float BlackBlood;
    // Learned skills; above 0 when learned.
    public int AsS2;
    public int AsS4;
    public int Story;
    // Seen the plant hunt leader's tutorial, and the death area's briefing.
    public bool InDeath;
    public bool FDeath;
}
