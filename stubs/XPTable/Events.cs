// Stand-in for XPTable's event types: only the members ReUploadForm uses.
using System;
using XPTable.Models;

namespace XPTable.Events {
    public enum CellEventType { TextChanged, DataChanged, ImageChanged, EnabledChanged, CheckedChanged, ForeColorChanged }

    // Raised by Cell.PropertyChanged; the sender is the cell.
    public class CellEventArgs : EventArgs {
        public CellEventArgs(Cell cell, CellEventType eventType) { Cell = cell; EventType = eventType; }
        public Cell Cell { get; }
        public CellEventType EventType { get; }
    }

    // Raised by Table.CellClick, CellMouseEnter and CellMouseLeave; Column is the column's index.
    public class CellMouseEventArgs : EventArgs {
        public CellMouseEventArgs(Cell cell, int column) { Cell = cell; Column = column; }
        public Cell Cell { get; }
        public int Column { get; }
    }

    // Raised by Table.RowRemoved after the row has left the TableModel; Index is where it was.
    public class RowEventArgs : EventArgs {
        public RowEventArgs(Row row, int index) { Row = row; Index = index; }
        public Row Row { get; }
        public int Index { get; }
    }
}
