using System;
using System.Windows.Forms;

namespace POSRest
{
    /// <summary>
    /// DataGridView cell and grid helpers shared by the order, report and SQL code.
    /// </summary>
    class DGV_utilities
    {
        /// <summary>
        /// The cell's text, or "" when the cell holds nothing.
        /// </summary>
        public string geDGVCell_returnNULL_if_Empty(DataGridViewCell cell)
        {
            return cell.Value == null ? "" : cell.Value.ToString();
        }

        /// <summary>
        /// The cell's text, or "0" when the cell holds nothing, so it can be parsed as a number.
        /// </summary>
        public string geDGVCell_returnFloat_if_Empty(DataGridViewCell cell)
        {
            string str = geDGVCell_returnNULL_if_Empty(cell).Trim();
            return str == "" ? "0" : str;
        }

        /// <summary>
        /// "$12.50", "12.50" and an empty cell (0) all read as numbers.
        /// </summary>
        public double convertDVGToDouble(DataGridViewCell cell)
        {
            double value;
            Double.TryParse(geDGVCell_returnFloat_if_Empty(cell).Replace("$", ""), out value);
            return value;
        }

        public int getCurrentCellColumnIndex(DataGridView dgv)
        {
            return dgv.CurrentCell == null ? -1 : dgv.CurrentCell.ColumnIndex;
        }

        public int getCurrentCellRowIndex(DataGridView dgv)
        {
            return dgv.CurrentCell == null ? -1 : dgv.CurrentCell.RowIndex;
        }

        /// <summary>
        /// Gives the grid the height of its header and numberOfRows2Fit rows.
        /// </summary>
        public void resizeDGV(DataGridView dgv, int numberOfRows2Fit)
        {
            dgv.Height = dgv.ColumnHeadersHeight + numberOfRows2Fit * dgv.RowTemplate.Height + 2;
        }

        /// <summary>
        /// Clears dst and copies src's columns and rows into it.
        /// </summary>
        public void DGV_clearThenCopy(DataGridView src, DataGridView dst)
        {
            dst.Rows.Clear();
            dst.Columns.Clear();
            dst.AllowUserToAddRows = src.AllowUserToAddRows;
            foreach (DataGridViewColumn col in src.Columns)
                dst.Columns.Add((DataGridViewColumn)col.Clone());
            foreach (DataGridViewRow row in src.Rows)
            {
                if (row.IsNewRow) continue;
                int r = dst.Rows.Add();
                for (int c = 0; c < src.Columns.Count; c++)
                    dst.Rows[r].Cells[c].Value = row.Cells[c].Value;
            }
        }
    }
}
