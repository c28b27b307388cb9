using System.Windows.Forms;

namespace TalreTo.form.Controls
{
    /// <summary>
    /// A read-only column for a fraction between 0 and 1, shown through the column's "0%" format.
    /// </summary>
    public class DataGridViewPercentageColumn : DataGridViewTextBoxColumn
    {
        public DataGridViewPercentageColumn()
        {
            ValueType = typeof(double);
        }
    }
}
