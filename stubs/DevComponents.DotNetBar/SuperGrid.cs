// Stand-in for the DevComponents DotNetBar SuperGrid (no registry serves it): a DataGridView in
// virtual mode that shows the columns of PrimaryGrid and raises LoadVirtualRow for each row it shows,
// with only the members lsmain.cs sets or calls.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar.SuperGrid
{
    public class FilterExprColors
    {
        public Color SysFunction;
    }

    public class GridColumn
    {
        public string DataPropertyName;
        public string HeaderText;
        public string Name;
        public object DefaultNewRowCellValue;
    }

    public class GridCell
    {
        public object Value;
    }

    public class GridRow
    {
        public int Index;
        public List<GridCell> Cells = new List<GridCell>();
    }

    public class GridVirtualRowEventArgs : EventArgs
    {
        public GridRow GridRow;
    }

    public class GridColumnCollection : Collection<GridColumn>
    {
        private readonly GridPanel panel;

        internal GridColumnCollection(GridPanel panel)
        {
            this.panel = panel;
        }

        protected override void InsertItem(int index, GridColumn item)
        {
            base.InsertItem(index, item);
            panel.View.Columns.Insert(index, new DataGridViewTextBoxColumn { Name = item.Name, HeaderText = item.HeaderText, DataPropertyName = item.DataPropertyName });
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            panel.View.Columns.Clear();
        }
    }

    public class GridPanel
    {
        internal readonly DataGridView View;
        private readonly SuperGridControl owner;
        private readonly Dictionary<int, GridRow> loaded = new Dictionary<int, GridRow>();
        private int virtualRowCount;
        private int rowHeaderIndexOffset;

        /// <summary>
        /// This stub only stores DataSource and binds nothing to it; the SuperGrid GridPanel fills
        /// its rows from a bound DataSource.
        /// </summary>
        public object DataSource;
        public bool VirtualMode;
        public List<GridRow> Rows = new List<GridRow>();
        public GridColumnCollection Columns;

        internal GridPanel(SuperGridControl owner, DataGridView view)
        {
            this.owner = owner;
            View = view;
            Columns = new GridColumnCollection(this);
            View.CellValueNeeded += (s, e) => e.Value = LoadRow(e.RowIndex).Cells[e.ColumnIndex].Value;
            View.RowPostPaint += PaintRowIndex;
        }

        /// <summary>
        /// Rows shown in virtual mode; setting it drops every row loaded so far.
        /// </summary>
        public int VirtualRowCount
        {
            get { return virtualRowCount; }
            set
            {
                virtualRowCount = value;
                loaded.Clear();
                View.RowCount = VirtualMode && View.Columns.Count > 0 ? value : 0;
                View.Invalidate();
            }
        }

        public int RowHeaderIndexOffset
        {
            get { return rowHeaderIndexOffset; }
            set { rowHeaderIndexOffset = value; View.Invalidate(); }
        }

        public int RowHeaderWidth
        {
            get { return View.RowHeadersWidth; }
            set { View.RowHeadersWidth = value; }
        }

        public bool ShowRowGridIndex
        {
            get { return View.RowHeadersVisible; }
            set { View.RowHeadersVisible = value; }
        }

        private GridRow LoadRow(int index)
        {
            GridRow row;
            if (!loaded.TryGetValue(index, out row))
            {
                row = new GridRow { Index = index };
                foreach (GridColumn column in Columns)
                {
                    row.Cells.Add(new GridCell { Value = column.DefaultNewRowCellValue });
                }
                owner.RaiseLoadVirtualRow(new GridVirtualRowEventArgs { GridRow = row });
                loaded[index] = row;
            }
            return row;
        }

        private void PaintRowIndex(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            if (!View.RowHeadersVisible)
            {
                return;
            }
            using (SolidBrush brush = new SolidBrush(View.RowHeadersDefaultCellStyle.ForeColor))
            {
                e.Graphics.DrawString((e.RowIndex + rowHeaderIndexOffset).ToString(), View.Font, brush, e.RowBounds.X + 4, e.RowBounds.Y + 4);
            }
        }
    }

    public class SuperGridControl : Control
    {
        public FilterExprColors FilterExprColors = new FilterExprColors();
        public string LicenseKey;
        public GridPanel PrimaryGrid;
        public event EventHandler<GridVirtualRowEventArgs> LoadVirtualRow;

        public SuperGridControl()
        {
            DataGridView view = new DataGridView
            {
                Dock = DockStyle.Fill,
                VirtualMode = true,
                ReadOnly = true,
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                RowHeadersVisible = false,
                AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill,
            };
            view.Click += (s, e) => OnClick(e);
            Controls.Add(view);
            PrimaryGrid = new GridPanel(this, view);
        }

        internal void RaiseLoadVirtualRow(GridVirtualRowEventArgs e)
        {
            LoadVirtualRow?.Invoke(this, e);
        }
    }
}
