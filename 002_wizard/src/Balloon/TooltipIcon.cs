/*
 * Lists tooltip icon kinds, numbered 0 (None) through 3 (Error).
 */
using System.Windows.Forms;

namespace Balloon
{
    public enum TooltipIcon
    {
        None = 0,
        Info = 1,
        Warning = 2,
        Error = 3
    }
}
