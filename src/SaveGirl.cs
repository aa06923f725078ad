/*
 * Keeps the girl's clothing in step with the category pools. Start loads the stored girl, or saves
 * _startGirl when loading fails, and shows each category's item. Save copies each pool's current
 * item back, persists the girl, and then optionally destroys and reloads.
 */
using System.Collections.Generic;
using Zenrodor;
using UnityEngine;
using WelbeVel.HorseBraiding.SaveLoad;

public class SaveGirl : MonoBehaviour
{
    public List<Catagory> _catagories;
    public Girl _startGirl;

    private Girl _girl;

    [Space]
    public DestroyObject _destroy;
    public ReloadMainView _reload;

    private void Start()
    {
        // _girl refers to the same Girl object as _startGirl, so later SetCatagoryItem calls
        // change the serialized start girl too.
        _girl = _startGirl;
        Load();
    }

    public void Save()
    {
        foreach(Catagory c in _catagories)
        {
            c.SaveState();
            _girl.SetCatagoryItem(c.GetCatagory());
        }

        Persistance.SaveGirl(_girl);

        if(_destroy != null)
        {
            _destroy.DestroyThis();
        }

        if(_reload != null)
        {
            _reload.Reload();
        }
    }

    public void Load()
    {
        if(!Persistance.LoadGirl())
        {
            _girl = _startGirl;
            Persistance.SaveGirl(_girl);

            foreach(Catagory c in _catagories)
            {
                c.ShowItemUnconditional(_girl.GetCatagory(c.ID).item);
            }
        }
        else
        {
            Girl pGirl = Persistance.GetGirl();

            foreach (Catagory c in _catagories)
            {
                _girl.SetCatagoryItem(pGirl.GetCatagory(c.ID));
                // A category the stored girl lacks comes back with item -1, which clears the pool
                // when _hideOnDoubleClick is on.
                c.ShowItemUnconditional(_girl.GetCatagory(c.ID).item);
            }
        }
    }
}
