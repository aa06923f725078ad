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
    /// An unknown ID gets a fresh, unstored ClothingCatagory of that ID with no item (-1) instead
    /// of null.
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

        ClothingCatagory unknown = new ClothingCatagory();
        unknown.ID = ID;
        unknown.item = -1;
        return unknown;
    }

    /// <summary>
    /// Replaces the stored entry with the same ID, or adds the category when none has it.
    /// </summary>
    public void SetCatagoryItem(ClothingCatagory cata)
    {
        for(int i=0; i<_clothes.Count; i++)
        {
            if(_clothes[i].ID == cata.ID)
            {
                _clothes[i] = cata;
                return;
            }
        }

        _clothes.Add(cata);
    }
}
