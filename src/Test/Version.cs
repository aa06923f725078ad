/*
 * Holds a four-part version number whose setters are private, so it changes only through the
 * increment methods; ToString joins the parts with dots, so new Version(1, 2, 3, 4) prints
 * 1.2.3.4.
 */
namespace Test
{
    /// <summary>
    /// A four-part version number, major.minor.release.build.
    /// </summary>
    public class Version
    {
        /// <summary>
        /// The parts are stored as given, with no range check, so negative values are kept.
        /// </summary>
        public Version(int major, int minor, int release, int build)
        {
            Major = major;
            Minor = minor;
            Release = release;
            Build = build;
        }

        public int Major { get; private set; }
        public int Minor { get; private set; }
        public int Release { get; private set; }
        public int Build { get; private set; }

        public void IncrementMajor()
        {
            Major++;
        }

        public void IncrementMinor()
        {
            Minor++;
        }

        public void IncrementRelease()
        {
            Release++;
        }

        public void IncrementBuild()
        {
            Build++;
        }

        // The automatic forms also reset the lower parts to 0, as a new version usually does.
        public void AutomaticIncrementMajor()
        {
            Major++;
            Minor = 0;
            Release = 0;
            Build = 0;
        }

        public void AutomaticIncrementMinor()
        {
            Minor++;
            Release = 0;
            Build = 0;
        }

        public void AutomaticIncrementRelease()
        {
            Release++;
            Build = 0;
        }

        /// <summary>
        /// Build has no lower part, so this does the same as IncrementBuild.
        /// </summary>
        public void AutomaticIncrementBuild()
        {
            Build++;
        }

        public override string ToString()
        {
            return Major + "." + Minor + "." + Release + "." + Build;
        }
    }
}
