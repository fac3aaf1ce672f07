// Stand-in for the Infragistics workbook library: a worksheet held in memory, with no file format.
// Rows and cells are created on first use; a caller reads them back.

using System.Collections.Generic;
using System.Drawing;

namespace Infragistics.Excel
{
    public enum ExcelDefaultableBoolean { Default, True, False }

    public class WorksheetItems<T> : List<T> where T : new()
    {
        public new T this[int index]
        {
            get
            {
                while (Count <= index)
                {
                    Add(new T());
                }
                return base[index];
            }
        }
    }

    public class Worksheet
    {
        private WorksheetItems<WorksheetRow> rows = new WorksheetItems<WorksheetRow>();

        public WorksheetItems<WorksheetRow> Rows { get { return rows; } }
    }

    public class WorksheetRow
    {
        private int height;
        private bool expanded;
        private int outlineLevel;
        private WorksheetItems<WorksheetCell> cells = new WorksheetItems<WorksheetCell>();

        public int Height { get { return height; } set { height = value; } }
        public bool Expanded { get { return expanded; } set { expanded = value; } }
        public int OutlineLevel { get { return outlineLevel; } set { outlineLevel = value; } }
        public WorksheetItems<WorksheetCell> Cells { get { return cells; } }
    }

    public class WorksheetCell
    {
        private object cellValue;
        private WorksheetCellFormat cellFormat;

        public object Value { get { return cellValue; } set { cellValue = value; } }
        /// <summary>
        /// In this stub a cell that has never been given a format has a null format. The library's
        /// cell always has one.
        /// </summary>
        public WorksheetCellFormat CellFormat { get { return cellFormat; } set { cellFormat = value; } }
    }

    public class WorksheetCellFormat
    {
        private ExcelDefaultableBoolean wrapText;
        private Color fillColor;
        private bool bold;

        public ExcelDefaultableBoolean WrapText { get { return wrapText; } set { wrapText = value; } }
        public Color FillColor { get { return fillColor; } set { fillColor = value; } }
        public bool Bold { get { return bold; } set { bold = value; } }
    }
}
