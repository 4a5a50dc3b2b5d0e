// Stand-in for DevComponents DotNetBar's DataGridViewX: no registry serves DotNetBar, so this is
// the plain Windows Forms grid under the name FormMain uses. It holds only what FormMain needs.
using System.Windows.Forms;

namespace DevComponents.DotNetBar.Controls
{
    public class DataGridViewX : DataGridView
    {
    }
}
