/*
 * Lets the writers read a band's columns one at a time. ColumnDesc reads a column's visibility,
 * index, texts and styles live from the column, and falls back to the layout's default header or
 * footer style. BandColumnSet hands the descriptions out in a rotating order whose position
 * persists between reads, so a reader that takes exactly Count reads ends where it started.
 */
using System.Collections.Generic;

namespace Infragistics.WebUI.UltraWebGrid.ExcelExport
{
    /// <summary>
    /// Reads move a position held by the set itself. Everyone holding one set therefore sees the
    /// others' reads, which is why ExportRows gives the header and the footer a fresh set each.
    /// </summary>
    internal interface IDescribeColumnSet
    {
        int Count { get; }

        // Returns the current column and moves on to the next, starting again after the last.
        ColumnDesc CurrentColumn { get; }
    }

    /// <summary>
    /// Every value is read from the column at call time, so changes made to the column after the
    /// set is built are still seen.
    /// </summary>
    internal class ColumnDesc
    {
        private UltraGridLayout resolver;
        private UltraGridColumn column;

        public ColumnDesc(UltraGridLayout resolver, UltraGridColumn column)
        {
            this.resolver = resolver;
            this.column = column;
        }

        public UltraGridLayout Resolver { get { return resolver; } }
        public bool Hidden { get { return column.Hidden; } }
        public bool IsGroupBy { get { return column.IsGroupByColumn; } }
        public int Index { get { return column.Index; } }
        public string HeaderText { get { return column.HeaderText; } }
        public string FooterText { get { return column.FooterText; } }
        /// <summary>
        /// The layout default is used only when the column has no style of its own. In the example
        /// only HeaderStyleDefault is set, so every header comes out light grey and bold, while
        /// footers resolve to null.
        /// </summary>
        public Style HeaderStyle { get { return column.HeaderStyle ?? resolver.HeaderStyleDefault; } }
        public Style FooterStyle { get { return column.FooterStyle ?? resolver.FooterStyleDefault; } }
    }

    internal class BandColumnSet : IDescribeColumnSet
    {
        private List<ColumnDesc> columns = new List<ColumnDesc>();
        private int current;

        /// <summary>
        /// The band's column list is copied once, in band order. Columns added to the band later
        /// are not in the set.
        /// </summary>
        public BandColumnSet(UltraGridLayout layout, UltraGridBand band)
        {
            foreach (UltraGridColumn column in band.Columns)
            {
                columns.Add(new ColumnDesc(layout, column));
            }
        }

        public int Count { get { return columns.Count; } }

        public ColumnDesc CurrentColumn
        {
            get
            {
                ColumnDesc column = columns[current];
                // The position wraps to 0 after the last column, so three columns are read as 0,
                // 1, 2, 0. An empty set throws on the first read, as there is no column 0.
                current = (current + 1) % columns.Count;
                return column;
            }
        }
    }
}
