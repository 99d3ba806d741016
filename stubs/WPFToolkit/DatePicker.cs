// Stand-in for the WPF Toolkit: WPF 4 itself holds the toolkit's DatePicker, so this
// gives it the toolkit's namespace and XML namespace and adds nothing.
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://schemas.microsoft.com/wpf/2008/toolkit", "Microsoft.Windows.Controls")]

namespace Microsoft.Windows.Controls
{
    public class DatePicker : System.Windows.Controls.DatePicker
    {
    }
}
