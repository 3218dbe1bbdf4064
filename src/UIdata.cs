using UnityEngine;

/// <summary>
/// The screen size that the layout is computed from, on "UIdata".
/// </summary>
public class UIdata : MonoBehaviour
{
    public float H;
    public float W;

    void Update()
    {
        H = Screen.height;
        W = Screen.width;
    }
}
