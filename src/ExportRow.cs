/*
 * Writes one grid data row, or one group-by row, into the worksheet at a shared cursor.
 * ExportRowCells brackets the work with RowExporting and RowExported handlers and prepares the
 * worksheet row through InitCollapsableRow. It creates each cell through the cell factory using
 * the band header's current column and finishes with a carriage return. The cursor is owned
 * elsewhere and handed in through Cursor; it must be assigned before ExportRowCells runs, because
 * that method reads it immediately.
 */
#region Using directives

using Infragistics.Excel;

#endregion // Using directives

namespace Infragistics.WebUI.UltraWebGrid.ExcelExport
{
    internal class ExportRow
    {       
        /// <summary>
        /// Handlers indexed by ExportEventIndex; a true result from one lets the step it guards
        /// proceed.
        /// </summary>
        private FireExportEvent[] fireEvent;
        /// <summary>
        /// Supplies CurrentColumn, which provides the column description for every cell created
        /// here.
        /// </summary>
        private ExportHeader header;
        private ExportCursor mCursor;
        private IExportCellFactory cellFactory;

        public ExportRow(FireExportEvent[] pfnOnEventMethods, ExportHeader bandHeader, IExportCellFactory factory)
        {
            fireEvent = pfnOnEventMethods;
            mCursor = null; // Must be set from the previous export or, in the case of the root, with a new Cursor
            cellFactory = factory;

            header = bandHeader;
        }

        //  Properties

		public ExportCursor Cursor
		{
			get { return mCursor; }
			set { mCursor = value; }
		}

        public ExportHeader Header 
        {
            get { return header; }
            set { header = value; }
        }

        //  Methods

        internal static void InitCollapsableRow( Infragistics.Excel.WorksheetRow wsRow, int hierarchyLevel)
        {
            // Initialize Height and Appearance.
            wsRow.Height = 280;

            // Only level 0 rows are marked expanded; level 1 and deeper are marked collapsed.
            if (hierarchyLevel == 0)
                wsRow.Expanded = true;
            else
                wsRow.Expanded = false;

            wsRow.OutlineLevel = hierarchyLevel;
        }
            
        public bool ExportRowCells(UltraGridExporterHelper exportHelper,
            UltraGridLayout layout,
            UltraGridRow row)
        {
            // Never changed below, so the method returns true on every path.
            bool suspendExportCurrentCell = false;

            exportHelper.currentPos.X = mCursor.Column;
            exportHelper.currentPos.Y = mCursor.Row;

            RowExportingEventArgs workArgs = new RowExportingEventArgs(exportHelper, row);
            if (fireEvent[(int)ExportEventIndex.RowExporting](workArgs))
            {
                // Initialize Height and Appearance.
                InitCollapsableRow(exportHelper.CurrentWorksheet.Rows[mCursor.Row], mCursor.OutlineLevel);

                ExportCell decoratedCell;


                // A group-by row becomes a single cell holding its group text, styled like the
                // grouped column's header and written at mCursor itself rather than at a separate
                // position cursor.
                if (row is GroupByRow)
                {
                    GroupByRow groupByRow = row as GroupByRow;

                    // we need to create a fake column, really only one is needed.
                    ColumnDesc groupByDesc = new ColumnDesc(
                        header.CurrentColumn.Resolver,
                        groupByRow.Column);

                    decoratedCell = cellFactory.CreateExportCell(groupByDesc);
                    decoratedCell.Cursor = mCursor;
                    decoratedCell.CellText = groupByRow.Text;
                    decoratedCell.CellStyle = groupByDesc.HeaderStyle;

                    decoratedCell.Export(exportHelper, groupByRow);

                    mCursor.NextColumn();
                }
                else
                {

                    // pos places written cells and advances only for visible non-group-by cells,
                    // while mCursor advances for every visible cell. For example, cells that are
                    // visible, hidden, group-by and visible give writes at pos offsets 0 and 1 and
                    // three mCursor moves.
                    ExportCursor pos = mCursor.Reposition(0);
                    for (int i = 0, n = row.Cells.Count; i < n; i++)
                    {
                        UltraGridCell cell = row.Cells[i];
                        if (cell.Column.Hidden == false)
                        {
                            // The column description for the new cell is taken from
                            // header.CurrentColumn rather than from cell.Column.
                            if (!cell.Column.IsGroupByColumn)
                            {
                                // Create Export cell.
                                decoratedCell = cellFactory.CreateExportCell(header.CurrentColumn);
                                decoratedCell.Cursor = pos;

                                //  Extract Cell Text
                                decoratedCell.CellText = cell.GetText();

                                // Apply Style
                                decoratedCell.CellStyle = null;

                                // Export the cell
                                decoratedCell.Export(exportHelper, row);

                                // Increment Cursor Position
                                pos.NextColumn();
                            }
                            // Increment Cursor Position
                            mCursor.NextColumn();
                        }
                    }
                }

                // Send the cell exported postcondition
                exportHelper.currentPos.X = mCursor.Column;
                exportHelper.currentPos.Y = mCursor.Row;

                // currentPos now reflects mCursor after all column advances, so the RowExported
                // handler sees the end position.
                RowExportedEventArgs workArgs2
                    = new RowExportedEventArgs(exportHelper, row);
                fireEvent[(int)ExportEventIndex.RowExported](workArgs2);
            }
            // Perform the Carriage Return
            mCursor.CarriageReturn();


            // The carriage return above runs even when the RowExporting handler declined, so a
            // skipped row still uses up a worksheet row.
            return !suspendExportCurrentCell;
        }

  }


}
