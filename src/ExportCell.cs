/*
 * Holds the pieces that put one value into the worksheet. There is a factory interface for cell
 * objects, and a cursor carrying row, column and outline level. ExportCell is filled by a writer
 * with text, style and cursor. Its Export then copies the style into its format and sets the
 * worksheet cell at the cursor.
 */
using Infragistics.Excel;

namespace Infragistics.WebUI.UltraWebGrid.ExcelExport
{
    /// <summary>
    /// Implemented by UltraGridExporter. ExportHeader asks it for one new cell object for each
    /// column it writes.
    /// </summary>
    internal interface IExportCellFactory
    {
        ExportCell CreateExportCell(ColumnDesc column);
    }

    /// <summary>
    /// A worksheet position. One cursor is shared by all the writers of an export.
    /// </summary>
    internal class ExportCursor
    {
        private int row;
        private int column;
        private int outlineLevel;

        public int Row { get { return row; } }
        public int Column { get { return column; } }
        public int OutlineLevel { get { return outlineLevel; } set { outlineLevel = value; } }

        public void NextColumn()
        {
            column++;
        }

        public void CarriageReturn()
        {
            row++;
            column = 0;
        }

        /// <summary>
        /// MemberwiseClone makes a shallow copy, and every field is an int, so the copy moves
        /// independently of the original. It keeps the row and outline level and only swaps the
        /// column.
        /// </summary>
        public ExportCursor Reposition(int newColumn)
        {
            ExportCursor pos = (ExportCursor)MemberwiseClone();
            pos.column = newColumn;
            return pos;
        }
    }

    /// <summary>
    /// A writer sets Context, Cursor, CellText and CellStyle on one of these, then calls Export.
    /// </summary>
    internal class ExportCell
    {
        public enum CellContext { Row, Header, Footer }

        private CellContext context;
        private ExportCursor cursor;
        private string cellText;
        private Style cellStyle;
        /// <summary>
        /// A new format is created for each cell and exposed without a setter, so a caller can
        /// adjust it before Export writes the style onto it.
        /// </summary>
        private WorksheetCellFormat cellFormat = new WorksheetCellFormat();

        public CellContext Context { get { return context; } set { context = value; } }
        public ExportCursor Cursor { get { return cursor; } set { cursor = value; } }
        public string CellText { get { return cellText; } set { cellText = value; } }
        public Style CellStyle { get { return cellStyle; } set { cellStyle = value; } }
        public WorksheetCellFormat CellFormat { get { return cellFormat; } }

        public void Export(UltraGridExporterHelper exportHelper, UltraGridRow row)
        {
            // A null style leaves the fill colour and bold at the format's defaults. A style
            // always overrides both, even when its bold is false.
            if (cellStyle != null)
            {
                cellFormat.FillColor = cellStyle.BackColor;
                cellFormat.Bold = cellStyle.Bold;
            }
            // Cursor must be set before Export. The row and column are taken from it as it stands
            // at this moment.
            WorksheetCell cell = exportHelper.CurrentWorksheet.Rows[cursor.Row].Cells[cursor.Column];
            cell.Value = cellText;
            cell.CellFormat = cellFormat;
        }
    }
}
