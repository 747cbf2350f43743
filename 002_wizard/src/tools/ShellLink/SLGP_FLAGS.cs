using System;

namespace tools.ShellLink
{
    /// <summary>
    /// Flags for a shell link path query, combinable with bitwise OR.
    /// </summary>
    [System.Flags]
    public enum SLGP_FLAGS
    {
        SLGP_SHORTPATH = 0x0001,
        SLGP_UNCPRIORITY = 0x0002,
        SLGP_RAWPATH = 0x0004                      // Do not expand environment variables
    }

}
