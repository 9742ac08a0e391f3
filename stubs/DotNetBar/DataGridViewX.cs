// Stand-in for the DotNetBar DataGridViewX control, which NuGet does not serve: the standard
// Windows Forms grid, which is what the library's grid builds on.
using System.Windows.Forms;

namespace DevComponents.DotNetBar.Controls
{
    public class DataGridViewX : DataGridView
    {
    }
}
