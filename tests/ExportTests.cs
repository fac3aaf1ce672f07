/*
 * Checks the exporter against the in-memory worksheet. Two small grids are exported: one with a
 * hidden column and a child band, one grouped by a column. Their rows are read back as pipe-joined
 * cell texts, outline levels, heights and formats. Further tests record the events in order,
 * cancel some of them, and read the events' designer attributes.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using Infragistics.Excel;
using Infragistics.WebUI.UltraWebGrid;
using Infragistics.WebUI.UltraWebGrid.ExcelExport;
using Xunit;

public class ExportTests
{
    // Alice with a child row Pen, then Bob; the Secret column is hidden.
    private static UltraGridLayout ChildGrid()
    {
        UltraGridBand band = new UltraGridBand(0, "Name", "Secret", "Amount");
        band.Columns[1].Hidden = true;
        UltraGridLayout layout = new UltraGridLayout(band);
        UltraGridRow alice = new UltraGridRow(layout.Rows, "Alice", "x", "10");
        alice.Rows = new RowsCollection(new UltraGridBand(1, "Item", "Qty"));
        new UltraGridRow(alice.Rows, "Pen", "2");
        new UltraGridRow(layout.Rows, "Bob", "y", "20");
        layout.Rows.SetFooterText(2, "Sum");
        return layout;
    }

    // A group North holding Alice, grouped by Region.
    private static UltraGridLayout GroupedGrid()
    {
        UltraGridBand band = new UltraGridBand(0, "Region", "Name", "Amount");
        band.Columns[0].IsGroupByColumn = true;
        UltraGridLayout layout = new UltraGridLayout(band);
        layout.HeaderStyleDefault = new Style(Color.Gray, true);
        GroupByRow north = new GroupByRow(layout.Rows, band.Columns[0], "Region: North");
        new UltraGridRow(north.Rows, "North", "Alice", "10");
        north.Rows.SetFooterText(2, "Sum = 10");
        layout.Rows.SetFooterText(2, "Sum<br>10");
        return layout;
    }

    private static Worksheet Export(UltraGridLayout layout, UltraGridExporter exporter)
    {
        Worksheet worksheet = new Worksheet();
        exporter.Export(layout, worksheet);
        return worksheet;
    }

    /// <summary>
    /// Joins every cell of a row with "|". A null value shows as empty, and reading a row past the
    /// end makes the worksheet add an empty one, which gives "".
    /// </summary>
    private static string Cells(Worksheet worksheet, int row)
    {
        List<string> texts = new List<string>();
        foreach (WorksheetCell cell in worksheet.Rows[row].Cells)
        {
            texts.Add((string)cell.Value);
        }
        return string.Join("|", texts);
    }

    /// <summary>
    /// Secret is hidden, so the header and Alice show two cells each. Alice's child band opens with
    /// its own header on row 2 at level 1, and the child footer takes row 4, which pushes Bob down
    /// to row 5.
    /// </summary>
    [Fact]
    public void RowsGoUnderTheirHeaderAndChildRowsOneLevelDeeper()
    {
        Worksheet sheet = Export(ChildGrid(), new UltraGridExporter());

        Assert.Equal("Name|Amount", Cells(sheet, 0));
        Assert.Equal("Alice|10", Cells(sheet, 1));
        Assert.True(sheet.Rows[1].Expanded);
        Assert.Equal("Item|Qty", Cells(sheet, 2));
        Assert.Equal("Pen|2", Cells(sheet, 3));
        Assert.Equal(1, sheet.Rows[3].OutlineLevel);
        Assert.False(sheet.Rows[3].Expanded);
        Assert.Equal(280, sheet.Rows[3].Height);
        Assert.Equal("Bob|20", Cells(sheet, 5));
    }

    /// <summary>
    /// The top rows start with a group row, so row 0 is the group line, styled from
    /// HeaderStyleDefault. Row 1 holds the header inside the group, which leaves Alice on row 2 at
    /// level 1.
    /// </summary>
    [Fact]
    public void GroupByRowIsOneCellInTheHeaderStyle()
    {
        Worksheet sheet = Export(GroupedGrid(), new UltraGridExporter());

        Assert.Equal("Region: North", Cells(sheet, 0));
        Assert.True(sheet.Rows[0].Cells[0].CellFormat.Bold);
        Assert.Equal(Color.Gray, sheet.Rows[0].Cells[0].CellFormat.FillColor);
        Assert.Equal("Alice|10", Cells(sheet, 2));
        Assert.Equal(1, sheet.Rows[2].OutlineLevel);
    }

    /// <summary>
    /// Amount is column index 2 but the second visible column, so each footer line starts with an
    /// empty cell. The top footer's "&lt;br&gt;" gives two lines, so the cell is wrapped and the
    /// row is 2 × 280 = 560 high. The single-line group footer keeps Default wrapping.
    /// </summary>
    [Fact]
    public void SummaryRowsShowTheirCollectionsFooterText()
    {
        Worksheet sheet = Export(GroupedGrid(), new UltraGridExporter());

        Assert.Equal("|Sum = 10", Cells(sheet, 3));
        Assert.Equal(ExcelDefaultableBoolean.Default, sheet.Rows[3].Cells[1].CellFormat.WrapText);
        Assert.Equal("|Sum\n10", Cells(sheet, 4));
        Assert.Equal(ExcelDefaultableBoolean.True, sheet.Rows[4].Cells[1].CellFormat.WrapText);
        Assert.Equal(560, sheet.Rows[4].Height);

        // A band with no rows still gets a header on row 0 and a footer on row 1. With no
        // collection footer text set, the column's FooterText appears.
        UltraGridBand band = new UltraGridBand(0, "Name", "Amount");
        band.Columns[1].FooterText = "Total";
        sheet = Export(new UltraGridLayout(band), new UltraGridExporter());
        Assert.Equal("|Total", Cells(sheet, 1));
    }

    /// <summary>
    /// Positions are copied when the args are built. RowExported therefore reports column 2, after
    /// the row's two visible cells, and each summary row reports the row it starts on. Each summary
    /// row's event pair encloses exactly one summary-cell pair.
    /// </summary>
    [Fact]
    public void EventsCarryTheirRowBandLevelAndPosition()
    {
        List<string> log = new List<string>();
        UltraGridExporter exporter = new UltraGridExporter();
        exporter.RowExporting += delegate(object sender, RowExportingEventArgs e) { log.Add(e.Row.Cells[0].GetText() + e.CurrentRowIndex); };
        exporter.RowExported += delegate(object sender, RowExportedEventArgs e) { log.Add("/" + e.Row.Cells[0].GetText() + e.CurrentColumnIndex); };
        exporter.SummaryRowExporting += delegate(object sender, SummaryRowExportingEventArgs e) { log.Add("band" + e.BandIndex + "@" + e.CurrentRowIndex); };
        exporter.SummaryRowExported += delegate(object sender, SummaryRowExportedEventArgs e) { log.Add("/band" + e.BandIndex); };
        exporter.SummaryCellExporting += delegate(object sender, SummaryCellExportingEventArgs e) { log.Add("level" + e.OutlineLevel); };
        exporter.SummaryCellExported += delegate(object sender, SummaryCellExportedEventArgs e) { log.Add("/level" + e.OutlineLevel); };

        Export(ChildGrid(), exporter);

        Assert.Equal("Alice1 /Alice2 Pen3 /Pen2 band1@4 level1 /level1 /band1 Bob5 /Bob2 band0@6 level0 /level0 /band0",
            string.Join(" ", log));
    }

    /// <summary>
    /// Bob and band 1's summary row are cancelled, which leaves row 4 without cells and puts the
    /// top footer on row 5. Reading rows 4 and 5 cannot grow the list past six, so a Count of 6
    /// shows that nothing was written after the footer.
    /// </summary>
    [Fact]
    public void CancelledRowsAndSummaryRowsAreLeftOut()
    {
        UltraGridExporter exporter = new UltraGridExporter();
        exporter.RowExporting += delegate(object sender, RowExportingEventArgs e) { e.Cancel = e.Row.Cells[0].GetText() == "Bob"; };
        exporter.SummaryRowExporting += delegate(object sender, SummaryRowExportingEventArgs e) { e.Cancel = e.BandIndex == 1; };

        Worksheet sheet = Export(ChildGrid(), exporter);

        Assert.Equal("", Cells(sheet, 4));
        Assert.Equal("|Sum", Cells(sheet, 5));
        Assert.Equal(6, sheet.Rows.Count);
    }

    /// <summary>
    /// TypeDescriptor reads the category and description attributes on the events. The key
    /// ExportCategory must come out as "Export", and SummaryCellExportedDescription as the sentence
    /// asserted below.
    /// </summary>
    [Fact]
    public void EventsHaveTheirLocalizedCategoryAndDescription()
    {
        EventDescriptorCollection events = TypeDescriptor.GetEvents(typeof(UltraGridExporter));

        Assert.Equal("Export", events["RowExporting"].Category);
        Assert.Equal("Occurs after the cells of a summary row have been written.", events["SummaryCellExported"].Description);
    }
}
