using System;

/// <summary>
/// The chosen item of one clothing category; saved with the girl.
/// </summary>
[Serializable]
public class ClothingCatagory {
    public int ID;
    public int item;
}
