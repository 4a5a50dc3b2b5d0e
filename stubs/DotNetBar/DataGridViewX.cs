// Stand-in for DevComponents DotNetBar's DataGridViewX: no registry serves DotNetBar, so this is
// the plain Windows Forms grid under the name FormMain uses. It holds only what FormMain needs.
using System.Windows.Forms;

namespace DevComponents.DotNetBar.Controls
{
    public class DataGridViewX : DataGridView
    {
        // Mono refuses to edit a cell of a read-only row even when the cell itself is set not
        // read-only; Windows Forms lets the cell's own setting win (FormMain opens the Rx cell of
        // an empty row that way).
        public override bool BeginEdit(bool selectAll)
        {
            DataGridViewCell cell = CurrentCell;
            if (cell == null || cell.ReadOnly || !cell.OwningRow.ReadOnly)
            {
                return base.BeginEdit(selectAll);
            }
            cell.OwningRow.ReadOnly = false;
            try
            {
                return base.BeginEdit(selectAll);
            }
            finally
            {
                cell.OwningRow.ReadOnly = true;
            }
        }
    }
}
