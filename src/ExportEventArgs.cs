/*
 * Event arguments for the exporter's six events, all cancellable through CancelEventArgs. The base
 * type copies the worksheet and the current position from the export helper when it is built. The
 * row, summary-row and summary-cell variants add the grid row, the band index or the outline
 * level. Each Exported type reuses its Exporting type's data.
 */
using System.ComponentModel;
using Infragistics.Excel;

namespace Infragistics.WebUI.UltraWebGrid.ExcelExport
{
    public class ExcelExportEventArgs : CancelEventArgs
    {
        private Worksheet worksheet;
        private int currentRowIndex;
        private int currentColumnIndex;

        /// <summary>
        /// The position is copied at construction, and Point is a struct, so later cursor moves do
        /// not change the indexes an args object reports.
        /// </summary>
        internal ExcelExportEventArgs(UltraGridExporterHelper exportHelper)
        {
            worksheet = exportHelper.CurrentWorksheet;
            // Y is the row and X the column. In the events test, Alice's RowExporting reports row
            // 1, and her RowExported reports column 2, after her two visible cells.
            currentRowIndex = exportHelper.currentPos.Y;
            currentColumnIndex = exportHelper.currentPos.X;
        }

        public Worksheet CurrentWorksheet { get { return worksheet; } }
        public int CurrentRowIndex { get { return currentRowIndex; } }
        public int CurrentColumnIndex { get { return currentColumnIndex; } }
    }

    public class RowExportingEventArgs : ExcelExportEventArgs
    {
        private UltraGridRow row;

        internal RowExportingEventArgs(UltraGridExporterHelper exportHelper, UltraGridRow row) : base(exportHelper)
        {
            this.row = row;
        }

        public UltraGridRow Row { get { return row; } }
    }

    /// <summary>
    /// This carries the same data as the Exporting args. Only the type differs, so each event gets
    /// its own handler signature.
    /// </summary>
    public class RowExportedEventArgs : RowExportingEventArgs
    {
        internal RowExportedEventArgs(UltraGridExporterHelper exportHelper, UltraGridRow row) : base(exportHelper, row)
        {
        }
    }

    public class SummaryRowExportingEventArgs : ExcelExportEventArgs
    {
        private int bandIndex;

        /// <summary>
        /// BandIndex is the index the band was built with: 1 for the child band in the tests and 0
        /// for the top one.
        /// </summary>
        internal SummaryRowExportingEventArgs(UltraGridExporterHelper exportHelper, int bandIndex) : base(exportHelper)
        {
            this.bandIndex = bandIndex;
        }

        public int BandIndex { get { return bandIndex; } }
    }

    public class SummaryRowExportedEventArgs : SummaryRowExportingEventArgs
    {
        internal SummaryRowExportedEventArgs(UltraGridExporterHelper exportHelper, int bandIndex) : base(exportHelper, bandIndex)
        {
        }
    }

    public class SummaryCellExportingEventArgs : ExcelExportEventArgs
    {
        private int outlineLevel;

        /// <summary>
        /// This is the outline level of the summary cell. In the events test it is 1 under Alice's
        /// child band and 0 for the top footer.
        /// </summary>
        internal SummaryCellExportingEventArgs(UltraGridExporterHelper exportHelper, int outlineLevel) : base(exportHelper)
        {
            this.outlineLevel = outlineLevel;
        }

        public int OutlineLevel { get { return outlineLevel; } }
    }

    public class SummaryCellExportedEventArgs : SummaryCellExportingEventArgs
    {
        internal SummaryCellExportedEventArgs(UltraGridExporterHelper exportHelper, int outlineLevel) : base(exportHelper, outlineLevel)
        {
        }
    }
}
