/*
 * ComboBox subclass adding a nullable ShowTitle flag, false by default.
 */
using System.Windows.Controls;

namespace CalvaTo.Common
{
    public class ComboBoxTitle : ComboBox
    {
        public bool? ShowTitle = false;
    }
}
