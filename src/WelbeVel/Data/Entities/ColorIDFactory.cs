/*
 * Turns a body-part scene ID into an ID string, picking the string by the option type stored
 * earlier through SetOptionType. GetColorID matches the scene ID against five fixed names and
 * hands off to one lookup per part, and each lookup switches on the stored option type. Call
 * SetOptionType(OptionType) first, because GetColorID takes no option argument. An unmatched scene
 * ID or option type falls back to the white hex string.
 */
using WelbeVel.Data.Common;
using WelbeVel.Data.UnityCommon;
using WelbeVel.Modules.Database.Config;
using UnityEngine;

namespace WelbeVel.Data.Entities
{
    /// <summary>
    /// The color id factory.
    /// </summary>
    public class ColorIDFactory : IColorIDFactory
    {
        const string FACE = "Face";
        const string HANDS = "Hands";
        const string FEET = "Feet";
        const string BODY = "Body";
        const string MANE = "Mane";

		private const string HEX_VALUE_WHITE = "ffffff";
		private const string HEX_VALUE_BLACK = "000000";


        /// <summary>
        /// Set only by SetOptionType(OptionType); until then it holds the enum's default value.
        /// </summary>
        OptionType _optionType;
        int _optionNumber;


        public ColorIDFactory()
        {
            

        }

        /// <summary>
        /// Sets the type of the option.
        /// </summary>
        /// <param name="optionType">Option type.</param>
        public void SetOptionType(OptionType optionType)
        {
            this._optionType = optionType;
        }

        /// <summary>
        /// Only logs the number and leaves the stored option type unchanged.
        /// </summary>
        public void SetOptionType(int number)
        {
            Debug.Log("Number : "+number);
        }

        /// <summary>
        /// Gets the colorID using the sceneID
        /// </summary>
        /// <returns>The colorI.</returns>
        /// <param name="sceneID">Scene I.</param>
        public string GetColorID(string sceneID)
        {
            Debug.Log("GetColorID - SceneID: ------------------------"+ sceneID);

            string returnString = HEX_VALUE_WHITE;
            
			Debug.Log("GetColorID - SceneID: "+sceneID);

            // Matching is exact and case-sensitive: after SetOptionType(Option2), "Mane" returns
            // "Mane2" but "mane" returns "ffffff".
            switch(sceneID)
            {
                case FACE:
                    returnString = GetFaceID();
                    break;
                case HANDS:
                    returnString = GetHandsID();
                    break;
                case FEET:
                    returnString = GetFeetID();
                    break;
                case BODY:
                    returnString = GetBodyID();
                    break;
				case MANE:
					returnString = GetManeID();
					break;
            }
            return returnString;
        }

        /// <summary>
        /// Gets the body I.
        /// </summary>
        /// <returns>The body I.</returns>
        string GetBodyID()
        {
            string returnString = HEX_VALUE_WHITE;
            Debug.Log("GET BODY: " + _optionType);
            // All four options give the same "Body3"; only an option outside Option1 to Option4
            // gives white.
            switch(_optionType)
            {
                case OptionType.Option1 :
                                    returnString = "Body3";
                                    break;
                case OptionType.Option2 :
                                    returnString = "Body3";    
                                    break;
                case OptionType.Option3 :
                                    returnString = "Body3";    
                                    break;
                case OptionType.Option4 :
                                    returnString = "Body3";  
                                    break;
            }
            return returnString;
        }


		/// <summary>
		/// Gets the mane I.
		/// </summary>
		/// <returns>The mane I.</returns>
		string GetManeID()
		{
			string returnString = HEX_VALUE_WHITE;
            Debug.Log(_optionType);
			// OptionN maps to "ManeN", so Option3 gives "Mane3".
			switch(_optionType)
			{
			case OptionType.Option1 :
				returnString = "Mane1";
				break;
			case OptionType.Option2 :
				returnString = "Mane2";    
				break;
			case OptionType.Option3 :
				returnString = "Mane3";    
				break;
			case OptionType.Option4 :
				returnString = "Mane4";  
				break;
			}
			return returnString;
		}

		/// <summary>
		/// Gets the face I.
		/// </summary>
		/// <returns>The face I.</returns>
		string GetFaceID()
        {
			string returnString = HEX_VALUE_WHITE;

            Debug.Log("Face ID, option? "+_optionType);

			// Same pattern as the mane: Option1 to Option4 give "Face1" to "Face4".
			switch(_optionType)
			{
				case OptionType.Option1 :
					returnString = "Face1";
					break;
				case OptionType.Option2 :
					returnString = "Face2";    
					break;
				case OptionType.Option3 :
					returnString = "Face3";    
					break;
				case OptionType.Option4 :
					returnString = "Face4";  
					break;
			}
			return returnString;
        }



        /// <summary>
        /// Gets the hands I.
        /// </summary>
        /// <returns>The hands I.</returns>
        string GetHandsID()
        {
			string returnString = HEX_VALUE_WHITE;

			// Every listed option returns the same string, so the option type only decides between
			// that string and white.
			switch(_optionType)
			{
			case OptionType.Option1 :
				returnString = "SOME ID HERE";
				break;
			case OptionType.Option2 :
				returnString = "SOME ID HERE";    
				break;
			case OptionType.Option3 :
				returnString = "SOME ID HERE";    
				break;
			case OptionType.Option4 :
				returnString = "SOME ID HERE";  
				break;
			}
			return returnString;
        }

        /// <summary>
        /// Gets the feet I.
        /// </summary>
        /// <returns>The feet I.</returns>
        string GetFeetID()
        {
			string returnString = HEX_VALUE_WHITE;

			// As with the hands, the option type only decides between one shared string and white.
			switch(_optionType)
			{
			case OptionType.Option1 :
				returnString = "SOME ID HERE";
				break;
			case OptionType.Option2 :
				returnString = "SOME ID HERE";    
				break;
			case OptionType.Option3 :
				returnString = "SOME ID HERE";    
				break;
			case OptionType.Option4 :
				returnString = "SOME ID HERE";  
				break;
			}
			return returnString;
        }

    }
}
