/*
 * Enumeration with two members, 直角 and 斜面, valued 0 and 1.
 */
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.ComponentModel.Design;
using System.Drawing.Drawing2D;

namespace ParamModal
{
    public enum 突台拐角
    {
        直角,

        斜面,
    }
}
