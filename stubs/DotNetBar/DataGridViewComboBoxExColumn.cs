// Stand-in for DevComponents DotNetBar's DataGridViewComboBoxExColumn: a Windows Forms combo
// column with the members FormMain sets. With DropDownStyle DropDown a typed value stands (the
// tone columns); otherwise the editor is a drop-down list.
using System.Windows.Forms;

namespace DevComponents.DotNetBar.Controls
{
    public class DataGridViewComboBoxExColumn : DataGridViewComboBoxColumn
    {
        public DataGridViewComboBoxExColumn()
        {
            CellTemplate = new DataGridViewComboBoxExCell();
        }

        public ComboBoxStyle DropDownStyle { get; set; } = ComboBoxStyle.DropDown;
        public int DropDownHeight { get; set; } = 106;
        public bool IntegralHeight { get; set; } = true;
        public int ItemHeight { get; set; } = 15;
        public int MaxInputLength { get; set; }
        public ImeMode ImeMode { get; set; } = ImeMode.NoControl;
        public RightToLeft RightToLeft { get; set; } = RightToLeft.No;

        public override object Clone()
        {
            DataGridViewComboBoxExColumn column = (DataGridViewComboBoxExColumn)base.Clone();
            column.DropDownStyle = DropDownStyle;
            column.DropDownHeight = DropDownHeight;
            column.IntegralHeight = IntegralHeight;
            column.ItemHeight = ItemHeight;
            column.MaxInputLength = MaxInputLength;
            column.ImeMode = ImeMode;
            column.RightToLeft = RightToLeft;
            return column;
        }

        // Mono creates the form's BindingContext during the first combo edit, which re-binds the
        // grid and loses the edit; a grid of its own keeps the edit where it is.
        protected override void OnDataGridViewChanged()
        {
            base.OnDataGridViewChanged();
            if (DataGridView != null && DataGridView.BindingContext == null)
            {
                DataGridView.BindingContext = new BindingContext();
            }
        }
    }

    public class DataGridViewComboBoxExCell : DataGridViewComboBoxCell
    {
        public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
        {
            base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);
            ComboBox comboBox = DataGridView.EditingControl as ComboBox;
            DataGridViewComboBoxExColumn column = OwningColumn as DataGridViewComboBoxExColumn;
            if (comboBox == null || column == null)
            {
                return;
            }
            comboBox.DropDownHeight = column.DropDownHeight;
            comboBox.IntegralHeight = column.IntegralHeight;
            comboBox.ItemHeight = column.ItemHeight;
            comboBox.MaxLength = column.MaxInputLength;
            comboBox.ImeMode = column.ImeMode;
            comboBox.RightToLeft = column.RightToLeft;
            if (column.DropDownStyle == ComboBoxStyle.DropDown)
            {
                comboBox.DropDownStyle = ComboBoxStyle.DropDown;
                comboBox.Text = initialFormattedValue as string;
            }
        }
    }
}
