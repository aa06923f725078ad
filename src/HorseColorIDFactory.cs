/*
 * Builds colour IDs by joining a known scene part name with the stored option number.
 * SetOptionType should be called first, or the number is zero.
 */
using WelbeVel.Data.Entities;
using WelbeVel.Modules.Database.Config;

public class HorseColorIDFactory : IHorseColorIDFactory, IColorIDFactory
{
    /// <summary>
    /// Constant Identifiers for the scene names
    /// </summary>
    #region ID Constants
    private const string BODY = "Body";
    private const string MANE = "Mane";
    private const string MARKINGS = "Markings";
    private const string SPOTS = "Spots";
    #endregion

    #region Color ID Constants
    private const string HEX_VALUE_WHITE = "ffffff";
    private const string HEX_VALUE_BLACK = "000000";

    #endregion

    private int _optionType;

    public void SetOptionType(int optionType)
    {
        _optionType = optionType;
    }

    /// <summary>
    /// For example, with option type 3 the input "Mane" gives "Mane3". Any other ID, including one
    /// in different letter case, gives the white hex value, because the string switch is
    /// case-sensitive.
    /// </summary>
    public string GetColorID(string sceneID)
    {
        string returnValue = HEX_VALUE_WHITE;
        switch (sceneID)
        {
            case HorseColorIDFactory.BODY:
                returnValue = string.Format("{0}{1}", HorseColorIDFactory.BODY, _optionType);
                break;

            case HorseColorIDFactory.MANE:
                returnValue = string.Format("{0}{1}", HorseColorIDFactory.MANE, _optionType);
                break;

            case HorseColorIDFactory.MARKINGS:
                returnValue = string.Format("{0}{1}", HorseColorIDFactory.MARKINGS, _optionType);
                break;

            case HorseColorIDFactory.SPOTS:
                returnValue = string.Format("{0}{1}", HorseColorIDFactory.SPOTS, _optionType);
                break;
        }

        return returnValue;
    }
}
