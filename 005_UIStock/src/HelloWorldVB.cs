/*
 * Declares an empty class; nothing here uses the imported namespaces.
 */
using System.Windows;
using System.Windows.Forms;

namespace UIStock
{
    class HelloWorldVB
    {
    }
}
