/*
 * Writes a grid band's footer (summary) row into the worksheet. ProcessRows records the cursor
 * position on the export helper and asks the SummaryRowExporting handler whether to go on. It then
 * prepares the worksheet row's height and outline level, calls ExportColumnCells and raises
 * SummaryRowExported. ExportColumnCells wraps the per-column loop in its own
 * SummaryCellExporting/SummaryCellExported pair and ends the row with a carriage return on the
 * shared Cursor.
 */
#region Using directives

using System;
using Infragistics.Excel;

#endregion // Using directives

namespace Infragistics.WebUI.UltraWebGrid.ExcelExport
{       
    internal class ExportFooter : ExportHeader
    {
        public ExportFooter(IDescribeColumnSet exportManager, FireExportEvent[] pfnOnEventMethods, IExportCellFactory factory) 
            : base(exportManager, pfnOnEventMethods, factory)        
        {
        }

        /// <summary>
        /// Two cursors move through the loop: pos places each footer cell and advances only for
        /// visible non-group-by columns, while Cursor advances for every visible column. With
        /// columns A visible, B hidden, C group-by and D visible, footer cells land at pos offsets
        /// 0 and 1 (A and D) while Cursor moves three columns. If the SummaryCellExporting handler
        /// returns false, no cell is written and no carriage return happens.
        /// </summary>
        protected override void ExportColumnCells(UltraGridExporterHelper exportHelper, UltraGridRow row, UltraGridBand band)
        {
            SummaryCellExportingEventArgs e = new SummaryCellExportingEventArgs(
                exportHelper,
                Cursor.OutlineLevel);
            if (fireEvent[(int)ExportEventIndex.SummaryCellExporting](e))
            {
                ExportCell decoratedCell;
                ExportCursor pos = Cursor.Reposition(0);
                // The index i only counts iterations; the column itself is read from
                // manager.CurrentColumn on each pass.
                for (int i = 0, n = manager.Count; i < n; i++)
                {
                    ColumnDesc columnDesc = manager.CurrentColumn;
                    if (columnDesc.Hidden == false)
                    {
                        if (!columnDesc.IsGroupBy)
                        {
                            bool big = false;
                            // Create Export cell
                            decoratedCell = cellFactory.CreateExportCell(columnDesc);
                            decoratedCell.Context = ExportCell.CellContext.Footer;
                            decoratedCell.Cursor = pos;

                            // Extract Cell Text
                            if (row != null)
                            {
                                // The text reported by the row's parent collection for this column
                                // index is preferred; the column's own FooterText is the fallback
                                // when there is no row or no parent collection.
                                RowsCollection rowsColl = row.ParentCollection;
                                if (rowsColl != null)
                                    decoratedCell.CellText = rowsColl.GetFooterText(columnDesc.Index);
                                else
                                    decoratedCell.CellText = columnDesc.FooterText;
                            }
                            else
                            {
                                decoratedCell.CellText = columnDesc.FooterText;
                            }

                            // LinifyText may rewrite the text for the target worksheet row and
                            // reports through the ref argument whether the result is large; a true
                            // value switches on wrapping below.
                            decoratedCell.CellText = LinifyText(decoratedCell.CellText,
                                exportHelper,
                                pos.Row,
                                ref big);

                            // Apply Style
                            decoratedCell.CellStyle = columnDesc.FooterStyle;

                            if (big)
                            {
                                decoratedCell.CellFormat.WrapText = ExcelDefaultableBoolean.True;
                                big = false;
                            }

                            // Export the cell
                            decoratedCell.Export(exportHelper,null);

                            // Increment Cursor Position
                            pos.NextColumn();
                        }
                        // Increment Cursor Position
                        Cursor.NextColumn();
                    }
                }
                // Carriage Return
				Cursor.CarriageReturn();

                // Send the Post condition to indicate cells got exported
                SummaryCellExportedEventArgs e2 = new SummaryCellExportedEventArgs(
                    exportHelper,
                    Cursor.OutlineLevel);
                fireEvent[(int)ExportEventIndex.SummaryCellExported](e2);
            }
        }

		public override void ProcessRows(UltraGridExporterHelper exportHelper, UltraGridRow row, UltraGridBand band)
		{
            // The position is published before the event so the SummaryRowExporting handler sees
            // where the footer row will start.
            exportHelper.currentPos.X = Cursor.Column;
            exportHelper.currentPos.Y = Cursor.Row;

			SummaryRowExportingEventArgs e = new SummaryRowExportingEventArgs(exportHelper, band.Index);
			if(fireEvent[(int)ExportEventIndex.SummaryRowExporting](e))
			{
				// Set Height and Outline Level
				InitCollapsableRow(exportHelper.CurrentWorksheet.Rows[Cursor.Row], Cursor.OutlineLevel); 
               
				// Cells are written only when the row-level handler allowed it, and the cell-level
				// handler inside can still cancel them.
				ExportColumnCells(exportHelper, row, band);

				SummaryRowExportedEventArgs e2 = new SummaryRowExportedEventArgs(exportHelper, band.Index);
				fireEvent[(int)ExportEventIndex.SummaryRowExported](e2);
			}
		}
    }
}
