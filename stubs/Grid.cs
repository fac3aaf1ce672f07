// Stand-in for the UltraWebGrid control: a grid's layout, bands, columns and rows, built in memory by the caller.

using System.Collections.Generic;
using System.Drawing;

namespace Infragistics.WebUI.UltraWebGrid
{
    public class Style
    {
        private Color backColor;
        private bool bold;

        public Style(Color backColor, bool bold)
        {
            this.backColor = backColor;
            this.bold = bold;
        }

        public Color BackColor { get { return backColor; } }
        public bool Bold { get { return bold; } }
    }

    public class UltraGridLayout
    {
        private RowsCollection rows;
        private Style headerStyleDefault;
        private Style footerStyleDefault;

        public UltraGridLayout(UltraGridBand band)
        {
            rows = new RowsCollection(band);
        }

        public RowsCollection Rows { get { return rows; } }
        public Style HeaderStyleDefault { get { return headerStyleDefault; } set { headerStyleDefault = value; } }
        public Style FooterStyleDefault { get { return footerStyleDefault; } set { footerStyleDefault = value; } }
    }

    public class UltraGridBand
    {
        private int index;
        private List<UltraGridColumn> columns = new List<UltraGridColumn>();

        public UltraGridBand(int index, params string[] headerTexts)
        {
            this.index = index;
            for (int i = 0; i < headerTexts.Length; i++)
            {
                columns.Add(new UltraGridColumn(i, headerTexts[i]));
            }
        }

        public int Index { get { return index; } }
        public List<UltraGridColumn> Columns { get { return columns; } }
    }

    public class UltraGridColumn
    {
        private int index;
        private string headerText;
        private string footerText = string.Empty;
        private bool hidden;
        private bool isGroupByColumn;
        private Style headerStyle;
        private Style footerStyle;

        public UltraGridColumn(int index, string headerText)
        {
            this.index = index;
            this.headerText = headerText;
        }

        public int Index { get { return index; } }
        public string HeaderText { get { return headerText; } }
        public string FooterText { get { return footerText; } set { footerText = value; } }
        public bool Hidden { get { return hidden; } set { hidden = value; } }
        public bool IsGroupByColumn { get { return isGroupByColumn; } set { isGroupByColumn = value; } }
        public Style HeaderStyle { get { return headerStyle; } set { headerStyle = value; } }
        public Style FooterStyle { get { return footerStyle; } set { footerStyle = value; } }
    }

    public class RowsCollection : List<UltraGridRow>
    {
        private UltraGridBand band;
        private Dictionary<int, string> footerTexts = new Dictionary<int, string>();

        public RowsCollection(UltraGridBand band)
        {
            this.band = band;
        }

        public UltraGridBand Band { get { return band; } }

        public void SetFooterText(int column, string text)
        {
            footerTexts[column] = text;
        }

        public string GetFooterText(int column)
        {
            string text;
            return footerTexts.TryGetValue(column, out text) ? text : string.Empty;
        }
    }

    public class UltraGridRow
    {
        private RowsCollection parentCollection;
        private List<UltraGridCell> cells = new List<UltraGridCell>();
        private RowsCollection rows;

        public UltraGridRow(RowsCollection parentCollection, params string[] texts)
        {
            this.parentCollection = parentCollection;
            parentCollection.Add(this);
            for (int i = 0; i < texts.Length; i++)
            {
                cells.Add(new UltraGridCell(parentCollection.Band.Columns[i], texts[i]));
            }
        }

        public RowsCollection ParentCollection { get { return parentCollection; } }
        public List<UltraGridCell> Cells { get { return cells; } }
        public RowsCollection Rows { get { return rows; } set { rows = value; } }
    }

    public class GroupByRow : UltraGridRow
    {
        private UltraGridColumn column;
        private string text;

        public GroupByRow(RowsCollection parentCollection, UltraGridColumn column, string text)
            : base(parentCollection)
        {
            this.column = column;
            this.text = text;
            Rows = new RowsCollection(parentCollection.Band);
        }

        public UltraGridColumn Column { get { return column; } }
        public string Text { get { return text; } }
    }

    public class UltraGridCell
    {
        private UltraGridColumn column;
        private string text;

        public UltraGridCell(UltraGridColumn column, string text)
        {
            this.column = column;
            this.text = text;
        }

        public UltraGridColumn Column { get { return column; } }

        public string GetText()
        {
            return text;
        }
    }
}
