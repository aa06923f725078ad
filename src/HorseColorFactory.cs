/*
 * Converts hex colour codes from horse configurations into Unity colours. Instantiation stores the
 * two repository references; LoadColor rejects a null code and then parses the rest.
 */
using UnityEngine;
using System;
using WelbeVel.Data.Entities;

public static class HorseColorFactory {
    static IColorCodeRepository _colorCodeRepository;
    static IColorIDFactory _colorIDFactory;

    public static void Instantiation(IColorCodeRepository colorCodeRepository, IColorIDFactory colorIDFactory) {
        _colorCodeRepository = colorCodeRepository;
        _colorIDFactory = colorIDFactory;
    }

    public static Color LoadColor(string colorSceneID) {
        if(colorSceneID == null) {
            throw new ArgumentNullException("colorSceneID");;
        }
        return GetColor(colorSceneID);
    }

    static Color GetColor(string hexValue) {
        Color hexColor = Color.white;

        // A leading # is added, so codes are stored without it: FF0000 becomes #FF0000 and parses
        // to red.
        if (ColorUtility.TryParseHtmlString("#" + hexValue, out hexColor) == false)
        {
            // On a parse failure the warning is logged and white is returned.
            Debug.LogWarning("Could not parse the hex into a color " + hexValue);
            hexColor = Color.white;
        }

        return hexColor;
    }
}
