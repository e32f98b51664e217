using System.Windows;
using System.Windows.Forms;

namespace UIStock
{
    /// <summary>
    /// This class is empty and has no members to use.
    /// </summary>
    class HelloWorldVB
    {
    }
}
