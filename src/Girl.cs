using System.Collections.Generic;
using UnityEngine;
using WelbeVel.HorseBraiding.SaveLoad;

[System.Serializable]
public class Girl
{
    public List<ClothingCatagory> _clothes;

    public Girl()
    {
        _clothes = new List<ClothingCatagory>();
    }

    public Girl(List<ClothingCatagory> clothes)
    {
        _clothes = clothes;
    }

    public void AddClothingCatagory(ClothingCatagory clothingCatagory)
    {
        _clothes.Add(clothingCatagory);
    }

    public void SaveGirl()
    {
        Persistance.SaveGirl(this);
    }

    /// <summary>
    /// An unknown ID gets a fresh, unstored ClothingCatagory instead of null.
    /// </summary>
    public ClothingCatagory GetCatagory(int ID)
    {
        foreach(ClothingCatagory c in _clothes)
        {
            if(c.ID == ID)
            {
                return c;
            }
        }

        return new ClothingCatagory();
    }

    /// <summary>
    /// Matches the list index against cata.ID, not the stored entries' IDs, so IDs must equal their
    /// positions. An ID outside the list is dropped without error.
    /// </summary>
    public void SetCatagoryItem(ClothingCatagory cata)
    {
        for(int i=0; i<_clothes.Count; i++)
        {
            if(i == cata.ID)
            {
                _clothes[i] = cata;
                return;
            }
        }
    }
}
