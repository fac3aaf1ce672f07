/*
 * Drives the export. Export walks the grid's row collections recursively with one cursor. For each
 * collection it writes a header unless the collection starts with a group row. It then writes each
 * row, followed by that row's child collection one outline level deeper, and finally a footer.
 * Events are raised through a delegate array indexed by ExportEventIndex, and each delegate
 * reports whether a handler cancelled. The exporter also serves as the cell factory for every
 * writer it creates.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using Infragistics.Excel;

namespace Infragistics.WebUI.UltraWebGrid.ExcelExport
{
    /// <summary>
    /// Returns false when a handler has set Cancel on the args.
    /// </summary>
    internal delegate bool FireExportEvent(EventArgs e);

    internal enum ExportEventIndex
    {
        RowExporting,
        RowExported,
        SummaryRowExporting,
        SummaryRowExported,
        SummaryCellExporting,
        SummaryCellExported
    }

    /// <summary>
    /// One helper serves a whole export. It holds the target worksheet and the position that event
    /// args copy when they are built.
    /// </summary>
    internal class UltraGridExporterHelper
    {
        // X is the column, Y the row of the cell being exported.
        public Point currentPos;
        private Worksheet worksheet;

        public UltraGridExporterHelper(Worksheet worksheet)
        {
            this.worksheet = worksheet;
        }

        public Worksheet CurrentWorksheet { get { return worksheet; } }
    }

    /// <summary>
    /// Writes the rows of a grid into a worksheet.
    /// </summary>
    public class UltraGridExporter : Component, IExportCellFactory
    {
        private FireExportEvent[] fireEvent;

        [LocalizedCategory("ExportCategory")]
        [LocalizedDescription("RowExportingDescription")]
        public event EventHandler<RowExportingEventArgs> RowExporting;

        [LocalizedCategory("ExportCategory")]
        [LocalizedDescription("RowExportedDescription")]
        public event EventHandler<RowExportedEventArgs> RowExported;

        [LocalizedCategory("ExportCategory")]
        [LocalizedDescription("SummaryRowExportingDescription")]
        public event EventHandler<SummaryRowExportingEventArgs> SummaryRowExporting;

        [LocalizedCategory("ExportCategory")]
        [LocalizedDescription("SummaryRowExportedDescription")]
        public event EventHandler<SummaryRowExportedEventArgs> SummaryRowExported;

        [LocalizedCategory("ExportCategory")]
        [LocalizedDescription("SummaryCellExportingDescription")]
        public event EventHandler<SummaryCellExportingEventArgs> SummaryCellExporting;

        [LocalizedCategory("ExportCategory")]
        [LocalizedDescription("SummaryCellExportedDescription")]
        public event EventHandler<SummaryCellExportedEventArgs> SummaryCellExported;

        /// <summary>
        /// Each delegate reads its event field when it runs, not when it is created, so handlers
        /// attached after construction, as in the tests, are still raised.
        /// </summary>
        public UltraGridExporter()
        {
            // In the order of ExportEventIndex.
            fireEvent = new FireExportEvent[] {
                delegate(EventArgs e) { return Raise(RowExporting, e); },
                delegate(EventArgs e) { return Raise(RowExported, e); },
                delegate(EventArgs e) { return Raise(SummaryRowExporting, e); },
                delegate(EventArgs e) { return Raise(SummaryRowExported, e); },
                delegate(EventArgs e) { return Raise(SummaryCellExporting, e); },
                delegate(EventArgs e) { return Raise(SummaryCellExported, e); } };
        }

        /// <summary>
        /// The cast to T throws InvalidCastException if a slot is given args of another event's
        /// type. With no handler the result is true, since a new CancelEventArgs starts with Cancel
        /// false.
        /// </summary>
        private bool Raise<T>(EventHandler<T> handler, EventArgs e) where T : EventArgs
        {
            if (handler != null)
            {
                handler(this, (T)e);
            }
            return !((CancelEventArgs)e).Cancel;
        }

        /// <summary>
        /// Every column gets the same kind of plain ExportCell, whatever the column.
        /// </summary>
        ExportCell IExportCellFactory.CreateExportCell(ColumnDesc column)
        {
            return new ExportCell();
        }

        public void Export(UltraGridLayout layout, Worksheet worksheet)
        {
            // The export starts with the top-level rows at row 0, column 0 and outline level 0.
            ExportRows(new UltraGridExporterHelper(worksheet), layout, layout.Rows, new ExportCursor(), 0);
        }

        private void ExportRows(UltraGridExporterHelper exportHelper, UltraGridLayout layout, RowsCollection rows, ExportCursor cursor, int level)
        {
            cursor.OutlineLevel = level;
            // Each collection gets a fresh column set over its own band, so a child band's header
            // lists the child's columns.
            ExportHeader header = new ExportHeader(new BandColumnSet(layout, rows.Band), fireEvent, this);
            header.Cursor = cursor;
            // In the grouped test the group line goes on row 0, and the header first appears
            // inside the group, one level deeper. An empty collection still gets its header and
            // then its footer: with no rows, the header sits on row 0 and "|Total" on row 1.
            if (rows.Count == 0 || !(rows[0] is GroupByRow))
            {
                header.ProcessRows(exportHelper, null, rows.Band);
            }

            ExportRow exportRow = new ExportRow(fireEvent, header, this);
            exportRow.Cursor = cursor;
            foreach (UltraGridRow row in rows)
            {
                exportRow.ExportRowCells(exportHelper, layout, row);
                if (row.Rows != null)
                {
                    // The same cursor goes down into the child collection, so the child lines
                    // follow the parent directly. In the child test the rows run Alice 1, child
                    // header 2, Pen 3, child footer 4, Bob 5.
                    ExportRows(exportHelper, layout, row.Rows, cursor, level + 1);
                    // The recursive call left OutlineLevel at level + 1. Restoring it puts the
                    // next sibling, and this collection's footer, back on this level.
                    cursor.OutlineLevel = level;
                }
            }

            // The footer reads its own round of the columns: group-by rows take one column from the header's.
            ExportFooter footer = new ExportFooter(new BandColumnSet(layout, rows.Band), fireEvent, this);
            footer.Cursor = cursor;
            // The footer is given the collection's first row, or null when the collection is
            // empty.
            footer.ProcessRows(exportHelper, rows.Count > 0 ? rows[0] : null, rows.Band);
        }
    }
}
