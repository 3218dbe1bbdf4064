using UnityEngine;

/// <summary>
/// The ten exoskeleton slots, on "PlayerData". x is the level, 0 for an empty slot.
/// </summary>
public class SpecialGearBag : MonoBehaviour
{
    public Vector4 EXS1;
    public Vector4 EXS2;
    public Vector4 EXS3;
    public Vector4 EXS4;
    public Vector4 EXS5;
    public Vector4 EXS6;
    public Vector4 EXS7;
    public Vector4 EXS8;
    public Vector4 EXS9;
    public Vector4 EXS10;

    // The slots in order as they are now, so a slot filled a moment ago is seen as filled.
    public Vector4[] ExoSkeletonSpace => new Vector4[] { EXS1, EXS2, EXS3, EXS4, EXS5, EXS6, EXS7, EXS8, EXS9, EXS10 };
}
