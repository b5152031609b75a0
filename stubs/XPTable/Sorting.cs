// Stand-in for XPTable's sorting comparers: only the members ReUploadForm uses.
// A Column.Comparer names a type like these: IComparer<Cell> with a parameterless constructor.
using System;
using System.Collections.Generic;
using System.Globalization;
using XPTable.Models;

namespace XPTable.Sorting {
    // Orders cells by their Text (used when a column names no comparer).
    public class TextComparer : IComparer<Cell> {
        public int Compare(Cell a, Cell b) => string.Compare(a?.Text, b?.Text, StringComparison.CurrentCulture);
    }

    // Orders cells by Cell.Data as a number (the Text when Data is not numeric); cells without a number come first.
    public class NumberComparer : IComparer<Cell> {
        public int Compare(Cell a, Cell b) => ToNumber(a).CompareTo(ToNumber(b));

        static double ToNumber(Cell cell) {
            double n;
            if (cell?.Data is IConvertible data && !(data is string)) {
                try { return data.ToDouble(CultureInfo.InvariantCulture); } catch (FormatException) { } catch (InvalidCastException) { }
            }
            string text = cell?.Data as string ?? cell?.Text;
            return double.TryParse(text, NumberStyles.Any, CultureInfo.CurrentCulture, out n) ? n : double.NegativeInfinity;
        }
    }
}
