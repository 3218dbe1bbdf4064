using UnityEngine;

/// <summary>
/// Texts handed to the panels that show them, on "OtherData".
/// </summary>
public class TalkStr : MonoBehaviour
{
    public string Warning;
    public string DeadStr;
    public string SellExoT;
    // The battle menu's info lines.
    public string BIF1;
    public string BIF2;
    public string BIF3;
}
