/*
 * Pairs an ItemPool with a ClothingCatagory of the same ID; SaveState copies CurrentItem, -1 when
 * none, into the one instance GetCatagory returns.
 */
using Zenrodor;
using UnityEngine;

public class Catagory : ItemPool
{
    public int ID;

    private ClothingCatagory _catagory;

    private void Awake()
    {
        _catagory = new ClothingCatagory();
        _catagory.ID = ID;
    }

    public void SaveState()
    {
        _catagory.item = CurrentItem;
    }

    public ClothingCatagory GetCatagory()
    {
        return _catagory;
    }
}
