// Stand-in for XPTable's models (TableModel, ColumnModel, columns, rows, cells): only the members ReUploadForm uses.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using XPTable.Events;

namespace XPTable.Models {
    public enum ColumnAlignment { Left, Center, Right }

    public class Cell {
        string text;
        object data;
        Image image;
        bool enabled = true, isChecked;
        Color foreColor = Color.Empty;

        public Cell() : this("") { }
        public Cell(string text) { this.text = text; }

        public event EventHandler<CellEventArgs> PropertyChanged;

        public Row Row { get; internal set; }
        public string Text { get => text; set => Set(ref text, value, CellEventType.TextChanged); }
        // A value kept beside the text, e.g. the number a NumberComparer sorts by.
        public object Data { get => data; set => Set(ref data, value, CellEventType.DataChanged); }
        public Image Image { get => image; set => Set(ref image, value, CellEventType.ImageChanged); }
        public bool Enabled { get => enabled; set => Set(ref enabled, value, CellEventType.EnabledChanged); }
        public bool Checked { get => isChecked; set => Set(ref isChecked, value, CellEventType.CheckedChanged); }
        // Color.Empty draws with the table's ForeColor.
        public Color ForeColor { get => foreColor; set => Set(ref foreColor, value, CellEventType.ForeColorChanged); }

        void Set<T>(ref T field, T value, CellEventType type) {
            if (Equals(field, value)) return;
            field = value;
            PropertyChanged?.Invoke(this, new CellEventArgs(this, type));
            Row?.TableModel?.OnChanged();
        }
    }

    public class Row {
        public Row(Cell[] cells) {
            Cells = cells ?? new Cell[0];
            foreach (var cell in Cells) cell.Row = this;
        }
        public Cell[] Cells { get; }
        public object Tag { get; set; }
        public TableModel TableModel { get; internal set; }
    }

    public class RowCollection : Collection<Row> {
        readonly TableModel owner;
        internal RowCollection(TableModel owner) { this.owner = owner; }

        protected override void InsertItem(int index, Row row) {
            base.InsertItem(index, row);
            row.TableModel = owner;
            owner.OnChanged();
        }
        protected override void RemoveItem(int index) {
            var row = this[index];
            base.RemoveItem(index);
            row.TableModel = null;
            owner.OnRowRemoved(new RowEventArgs(row, index));
        }
        protected override void SetItem(int index, Row row) { RemoveItem(index); InsertItem(index, row); }
        protected override void ClearItems() { while (Count > 0) RemoveItem(Count - 1); }

        // Stable sort in place; no rows are added or removed.
        internal void Sort(Comparison<Row> comparison) {
            var sorted = Items.OrderBy(r => r, Comparer<Row>.Create(comparison)).ToList();
            Items.Clear();
            foreach (var row in sorted) Items.Add(row);
            owner.OnChanged();
        }
    }

    public class TableModel {
        int rowHeight = 20;
        public TableModel() { Rows = new RowCollection(this); }

        public RowCollection Rows { get; }
        public int RowHeight { get => rowHeight; set { rowHeight = Math.Max(1, value); OnChanged(); } }

        internal event EventHandler Changed;
        internal event EventHandler<RowEventArgs> RowRemoved;
        internal void OnChanged() => Changed?.Invoke(this, EventArgs.Empty);
        internal void OnRowRemoved(RowEventArgs e) { RowRemoved?.Invoke(this, e); OnChanged(); }
    }

    public class ColumnCollection : Collection<Column> {
        readonly ColumnModel owner;
        internal ColumnCollection(ColumnModel owner) { this.owner = owner; }

        protected override void InsertItem(int index, Column column) { base.InsertItem(index, column); column.Model = owner; owner.OnChanged(); }
        protected override void RemoveItem(int index) { this[index].Model = null; base.RemoveItem(index); owner.OnChanged(); }
        protected override void SetItem(int index, Column column) { RemoveItem(index); InsertItem(index, column); }
    }

    public class ColumnModel {
        int headerHeight = 20;
        public ColumnModel() { Columns = new ColumnCollection(this); }

        public ColumnCollection Columns { get; }
        public int HeaderHeight { get => headerHeight; set { headerHeight = Math.Max(0, value); OnChanged(); } }

        internal event EventHandler Changed;
        internal void OnChanged() => Changed?.Invoke(this, EventArgs.Empty);
    }

    // A column draws its own cells; Table asks it through PaintCell.
    public abstract class Column {
        string text = "";
        int width = 75;
        ColumnAlignment alignment;

        public string Text { get => text; set { text = value ?? ""; Model?.OnChanged(); } }
        public int Width { get => width; set { width = Math.Max(0, value); Model?.OnChanged(); } }
        public ColumnAlignment Alignment { get => alignment; set { alignment = value; Model?.OnChanged(); } }
        // Clicking the header sorts by this column.
        public bool Sortable { get; set; } = true;
        // For a CheckBoxColumn: a click toggles the cell. No in-place text editing is provided.
        public bool Editable { get; set; } = true;
        // An IComparer<Cell> type with a parameterless constructor (XPTable.Sorting); null sorts by text.
        public Type Comparer { get; set; }

        internal ColumnModel Model { get; set; }
        internal abstract void PaintCell(Graphics g, Cell cell, Rectangle bounds, Font font, Color foreColor);

        internal TextFormatFlags Flags =>
            TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix |
            (alignment == ColumnAlignment.Center ? TextFormatFlags.HorizontalCenter : alignment == ColumnAlignment.Right ? TextFormatFlags.Right : TextFormatFlags.Left);

        // Where a box of the given size goes in the cell, by Alignment, centred vertically.
        protected Rectangle Place(Rectangle bounds, Size size) {
            int x = alignment == ColumnAlignment.Center ? bounds.X + (bounds.Width - size.Width) / 2
                : alignment == ColumnAlignment.Right ? bounds.Right - 3 - size.Width : bounds.X + 3;
            return new Rectangle(x, bounds.Y + (bounds.Height - size.Height) / 2, size.Width, size.Height);
        }
    }

    public class TextColumn : Column {
        internal override void PaintCell(Graphics g, Cell cell, Rectangle bounds, Font font, Color foreColor) =>
            TextRenderer.DrawText(g, cell.Text, font, Rectangle.Inflate(bounds, -3, 0), cell.Enabled ? foreColor : SystemColors.GrayText, Flags);
    }

    public class CheckBoxColumn : Column {
        internal override void PaintCell(Graphics g, Cell cell, Rectangle bounds, Font font, Color foreColor) =>
            ControlPaint.DrawCheckBox(g, Place(bounds, new Size(13, 13)),
                ButtonState.Flat | (cell.Checked ? ButtonState.Checked : 0) | (cell.Enabled ? 0 : ButtonState.Inactive));
    }

    // Draws the cell's Image scaled down to fit the cell, keeping its proportions.
    public class ImageColumn : Column {
        internal override void PaintCell(Graphics g, Cell cell, Rectangle bounds, Font font, Color foreColor) {
            var image = cell.Image;
            if (image == null) return;
            double scale = Math.Min(1.0, Math.Min((bounds.Width - 6) / (double) image.Width, (bounds.Height - 4) / (double) image.Height));
            if (scale <= 0) return;
            g.InterpolationMode = InterpolationMode.HighQualityBicubic;
            g.DrawImage(image, Place(bounds, new Size((int) (image.Width * scale), (int) (image.Height * scale))));
        }
    }
}
