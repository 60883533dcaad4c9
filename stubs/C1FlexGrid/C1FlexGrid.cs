// Stand-in for the C1FlexGrid grid component: a small replacement written from its callers in this
// repository, not the real library. It shows the cells in a hosted DataGridView.
//
// Grid coordinates: row 0 is the fixed header row, column 0 the fixed row-header column.
// Grid row r >= 1 is DataGridView row r-1, grid column c >= 1 is DataGridView column c-1; the cells
// of row 0 are the column header texts, the cells of column 0 the row header texts.
//
// ColumnInfo format: "count|caption1|caption2|..." where count is the number of columns including
// the fixed column 0, followed by the captions of columns 1, 2, ... (missing ones are blank). A
// caption ending in ":readonly" makes that column not editable (the suffix is not shown).
// Example: "4|参数名:readonly|参数值|说明:readonly".
// StyleInfo is kept as given and not interpreted.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace C1.Win.C1FlexGrid
{
    public enum SelectionModeEnum { Cell }

    public class RowColEventArgs : EventArgs
    {
        internal RowColEventArgs(int row, int col) { Row = row; Col = col; }
        public int Row { get; }
        public int Col { get; }
    }

    public delegate void RowColEventHandler(object sender, RowColEventArgs e);

    public class Row
    {
        private readonly C1FlexGrid grid;
        internal readonly List<object> Cells = new List<object>();

        internal Row(C1FlexGrid grid) { this.grid = grid; }

        /// <summary>The cell in column <paramref name="col"/> (0 is the fixed row-header column).</summary>
        public object this[int col]
        {
            get { grid.CheckCol(col); return col < Cells.Count ? Cells[col] : null; }
            set
            {
                grid.CheckCol(col);
                while (Cells.Count <= col) Cells.Add(null);
                Cells[col] = value;
                grid.ShowCell(this, col);
            }
        }

        public object UserData { get; set; }
    }

    public class RowCollection
    {
        private readonly C1FlexGrid grid;
        internal readonly List<Row> List = new List<Row>();
        private int defaultSize = 18;

        internal RowCollection(C1FlexGrid grid) { this.grid = grid; List.Add(new Row(grid)); }

        /// <summary>Number of rows including the fixed header row 0 (at least 1).</summary>
        public int Count
        {
            get { return List.Count; }
            set
            {
                if (value < 1) throw new ArgumentOutOfRangeException(nameof(value), "The fixed header row cannot be removed.");
                if (value < List.Count) List.RemoveRange(value, List.Count - value);
                while (List.Count < value) List.Add(new Row(grid));
                grid.SyncAll();
            }
        }

        /// <summary>Height in pixels of the rows.</summary>
        public int DefaultSize
        {
            get { return defaultSize; }
            set { defaultSize = value; grid.SyncAll(); }
        }

        public Row this[int index] { get { return List[index]; } }
    }

    public class C1FlexGrid : Control, ISupportInitialize
    {
        private const string ReadOnlySuffix = ":readonly";
        private readonly DataGridView view = new DataGridView();
        private readonly RowCollection rows;
        private readonly List<bool> readOnlyCols = new List<bool> { true };
        private string columnInfo;
        private bool extendLastCol;
        private bool initializing, syncing;

        public C1FlexGrid()
        {
            rows = new RowCollection(this);
            view.Dock = DockStyle.Fill;
            view.AllowUserToAddRows = false;
            view.AllowUserToDeleteRows = false;
            view.AllowUserToResizeRows = false;
            view.SelectionMode = DataGridViewSelectionMode.CellSelect;
            view.MultiSelect = false;
            view.RowHeadersWidth = 24;
            view.CellEndEdit += OnViewCellEndEdit;
            Controls.Add(view);
        }

        public string ColumnInfo
        {
            get { return columnInfo; }
            set
            {
                columnInfo = value;
                string[] parts = (value ?? "").Split('|');
                int count;
                if (!int.TryParse(parts[0].Trim(), out count) || count < 1) count = 1;
                Row header = rows[0];
                while (header.Cells.Count < count) header.Cells.Add(null);
                readOnlyCols.Clear();
                readOnlyCols.Add(true);
                for (int c = 1; c < count; c++)
                {
                    string caption = c < parts.Length ? parts[c] : "";
                    bool ro = caption.EndsWith(ReadOnlySuffix, StringComparison.Ordinal);
                    if (ro) caption = caption.Substring(0, caption.Length - ReadOnlySuffix.Length);
                    readOnlyCols.Add(ro);
                    header.Cells[c] = caption;
                }
                SyncAll();
            }
        }

        public string StyleInfo { get; set; }

        /// <summary>When true the last column takes up the remaining width.</summary>
        public bool ExtendLastCol
        {
            get { return extendLastCol; }
            set { extendLastCol = value; SyncAll(); }
        }

        /// <summary>Kept only; columns are never sorted.</summary>
        public bool ShowSort { get; set; }

        public SelectionModeEnum SelectionMode { get; set; }

        public RowCollection Rows { get { return rows; } }

        public object this[int row, int col]
        {
            get { return rows[row][col]; }
            set { rows[row][col] = value; }
        }

        /// <summary>Commits an open cell edit (raising AfterEdit) and returns true.</summary>
        public bool FinishEditing()
        {
            if (view.IsCurrentCellInEditMode) view.EndEdit();
            return true;
        }

        public event RowColEventHandler AfterEdit;

        public void BeginInit() { initializing = true; }

        public void EndInit() { initializing = false; SyncAll(); }

        internal void CheckCol(int col)
        {
            if (col < 0 || col >= readOnlyCols.Count) throw new ArgumentOutOfRangeException(nameof(col));
        }

        // Rebuilds the DataGridView's columns and rows from the cell store.
        internal void SyncAll()
        {
            if (initializing) return;
            syncing = true;
            try
            {
                int cols = readOnlyCols.Count - 1;
                if (view.IsCurrentCellInEditMode) view.CancelEdit();
                if (view.ColumnCount != cols) { view.Rows.Clear(); view.ColumnCount = cols; }
                for (int c = 0; c < cols; c++)
                {
                    DataGridViewColumn column = view.Columns[c];
                    column.SortMode = DataGridViewColumnSortMode.NotSortable;
                    column.ValueType = typeof(string);
                    column.ReadOnly = readOnlyCols[c + 1];
                    column.AutoSizeMode = extendLastCol && c == cols - 1
                        ? DataGridViewAutoSizeColumnMode.Fill : DataGridViewAutoSizeColumnMode.NotSet;
                }
                view.RowTemplate.Height = rows.DefaultSize;
                int dataRows = cols > 0 ? rows.Count - 1 : 0;
                if (view.RowCount > dataRows)
                    for (int r = view.RowCount - 1; r >= dataRows; r--) view.Rows.RemoveAt(r);
                if (view.RowCount < dataRows) view.Rows.Add(dataRows - view.RowCount);
                for (int r = 0; r < rows.Count; r++)
                {
                    if (r > 0 && r <= dataRows) view.Rows[r - 1].Height = rows.DefaultSize;
                    for (int c = 0; c <= cols; c++) ShowCell(rows[r], c);
                }
            }
            finally { syncing = false; }
        }

        // Copies one stored cell into the DataGridView.
        internal void ShowCell(Row row, int col)
        {
            if (initializing) return;
            int r = rows.List.IndexOf(row);
            if (r < 0) return;
            object value = col < row.Cells.Count ? row.Cells[col] : null;
            bool old = syncing;
            syncing = true;
            try
            {
                if (r == 0 && col == 0) view.TopLeftHeaderCell.Value = value;
                else if (r == 0) { if (col - 1 < view.ColumnCount) view.Columns[col - 1].HeaderText = Convert.ToString(value); }
                else if (r - 1 < view.RowCount && col - 1 < view.ColumnCount)
                {
                    if (col == 0) view.Rows[r - 1].HeaderCell.Value = value;
                    else view.Rows[r - 1].Cells[col - 1].Value = value;
                }
            }
            finally { syncing = old; }
        }

        private void OnViewCellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            if (syncing || e.RowIndex < 0 || e.ColumnIndex < 0) return;
            int r = e.RowIndex + 1, c = e.ColumnIndex + 1;
            object value = view.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
            Row row = rows[r];
            while (row.Cells.Count <= c) row.Cells.Add(null);
            row.Cells[c] = value == null || value is DBNull ? "" : value;
            AfterEdit?.Invoke(this, new RowColEventArgs(r, c));
        }
    }
}
