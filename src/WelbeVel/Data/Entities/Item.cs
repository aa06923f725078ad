/*
 * Serializable item record with an ID, display name, cost, restriction level and image lookup
 * names, plus a dash-joined text form.
 */
using System;
using System.Text;

namespace WelbeVel.Data.Entities
{
    /// <summary>
    /// The item.
    /// </summary>
    [Serializable]
    public class Item
    {
        public string UniqueID;

        public string DisplayName;

        public int Cost;

        public int RestrictionLevel;

		public string ImageID;

		public string AtlasName;

		public string SpriteName;

        /// <summary>
        /// Returns a string representation of this <see cref="T:WelbeVel.Data.Entities.Item"/> object.
        /// </summary>
        public override string ToString()
        {
            // Joins all seven fields with "-"; a null string adds nothing, so UniqueID "A", Cost
            // 5, RestrictionLevel 0 and the other fields null give "A--5-0---".
            var sb = new StringBuilder();
            sb.Append(UniqueID);
            sb.Append("-");

            sb.Append(DisplayName);
            sb.Append("-");

            sb.Append(Cost);
            sb.Append("-");

            sb.Append(RestrictionLevel);
            sb.Append("-");

			sb.Append(ImageID);
			sb.Append("-");

			sb.Append(AtlasName);
			sb.Append("-");

			sb.Append(SpriteName);

            return sb.ToString();
        }
    }

}
