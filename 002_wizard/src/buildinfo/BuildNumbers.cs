/*
 * Holds the build version as four numeric parts and as strVersion, which is those parts joined by
 * dots.
 */
namespace buildinfo
{
    public static class BuildNumbers
    {
        public const int nMajor = 1;
        public const int nMinor = 0;
        public const int nSubversion = 0;
        public const int nBuildNum = 307;
        public const string strVersion = "1.0.0.307";
    }
}
