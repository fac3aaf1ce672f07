/*
 * Writes one header line for a band. It reads a full round of the column set, skips hidden and
 * group-by columns, and writes each remaining header text and style into consecutive cells from
 * column 0 of the cursor's row. It then moves the shared cursor down one row. ProcessRows first
 * sets up the worksheet row for the cursor's outline level. CurrentColumn and LinifyText are
 * helpers for callers that need the next visible column or multi-line text with a matching row
 * height.
 */
using System;
using Infragistics.Excel;

namespace Infragistics.WebUI.UltraWebGrid.ExcelExport
{
    internal class ExportHeader
    {
        protected IDescribeColumnSet manager;
        protected FireExportEvent[] fireEvent;
        protected IExportCellFactory cellFactory;
        private ExportCursor mCursor;

        public ExportHeader(IDescribeColumnSet exportManager, FireExportEvent[] pfnOnEventMethods, IExportCellFactory factory)
        {
            manager = exportManager;
            fireEvent = pfnOnEventMethods;
            cellFactory = factory;
        }

        public ExportCursor Cursor
        {
            get { return mCursor; }
            set { mCursor = value; }
        }

        // The next column that gets a cell; after a whole round without one, the last column read.
        public ColumnDesc CurrentColumn
        {
            get
            {
                ColumnDesc column = null;
                // Take a fresh set of Region (group-by), Name and Amount. Region is skipped and
                // Name returned, leaving the rotation at Amount, so the next call returns Amount.
                // With no columns the loop does not run and null comes back.
                for (int i = 0, n = manager.Count; i < n; i++)
                {
                    column = manager.CurrentColumn;
                    if (!column.Hidden && !column.IsGroupBy)
                    {
                        break;
                    }
                }
                return column;
            }
        }

        protected void InitCollapsableRow(WorksheetRow wsRow, int hierarchyLevel)
        {
            ExportRow.InitCollapsableRow(wsRow, hierarchyLevel);
        }

        // Turns the grid's line breaks into the worksheet's; more than one line sets big and heightens the row.
        protected string LinifyText(string text, UltraGridExporterHelper exportHelper, int row, ref bool big)
        {
            // "<br>" is replaced before "\r\n" is folded, and a lone "\r" stays. For example,
            // "Sum<br>10" gives two lines, so big is set and the row becomes at least 2 × 280 =
            // 560 high. A taller row is never lowered, and a single line leaves both big and the
            // height untouched.
            string[] lines = text.Replace("<br>", "\n").Replace("\r\n", "\n").Split('\n');
            if (lines.Length > 1)
            {
                big = true;
                WorksheetRow wsRow = exportHelper.CurrentWorksheet.Rows[row];
                wsRow.Height = Math.Max(wsRow.Height, lines.Length * 280);
            }
            return string.Join("\n", lines);
        }

        protected virtual void ExportColumnCells(UltraGridExporterHelper exportHelper, UltraGridRow row, UltraGridBand band)
        {
            // This works on a copy at column 0, so stepping across the header cells leaves the
            // shared cursor's column alone.
            ExportCursor pos = Cursor.Reposition(0);
            // Exactly Count reads make one full round. The rotation ends where it started, and a
            // fresh set yields the band's column order.
            for (int i = 0, n = manager.Count; i < n; i++)
            {
                ColumnDesc columnDesc = manager.CurrentColumn;
                if (!columnDesc.Hidden && !columnDesc.IsGroupBy)
                {
                    ExportCell decoratedCell = cellFactory.CreateExportCell(columnDesc);
                    decoratedCell.Context = ExportCell.CellContext.Header;
                    decoratedCell.Cursor = pos;
                    decoratedCell.CellText = columnDesc.HeaderText;
                    decoratedCell.CellStyle = columnDesc.HeaderStyle;
                    decoratedCell.Export(exportHelper, row);
                    // Only written cells advance the column, so the visible columns pack leftward.
                    // Name, hidden Secret and Amount put Name in column 0 and Amount in column 1.
                    pos.NextColumn();
                }
            }
            // The shared cursor moves to the next row at column 0, and every writer holding it
            // follows.
            Cursor.CarriageReturn();
        }

        public virtual void ProcessRows(UltraGridExporterHelper exportHelper, UltraGridRow row, UltraGridBand band)
        {
            // The worksheet row gets its outline setup for the current level before any cell is
            // written into it.
            InitCollapsableRow(exportHelper.CurrentWorksheet.Rows[Cursor.Row], Cursor.OutlineLevel);
            ExportColumnCells(exportHelper, row, band);
        }
    }
}
