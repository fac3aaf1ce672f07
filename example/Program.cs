/*
 * Runs an export end to end so that its layout can be read on the console. The grid is built in
 * memory and handed to UltraGridExporter together with a fresh Worksheet. The worksheet is then
 * read back row by row.
 */
using System;
using System.Drawing;
using Infragistics.Excel;
using Infragistics.WebUI.UltraWebGrid;
using Infragistics.WebUI.UltraWebGrid.ExcelExport;

// Builds a small grid, exports it and prints each worksheet row with its cells.
class Program
{
    static void Main()
    {
        UltraGridBand orders = new UltraGridBand(0, "Region", "Customer", "Secret", "Amount");
        // The first column is group-by, so the top collection starts with group rows and gets no
        // header line at level 0; the group rows carry the grouping instead.
        orders.Columns[0].IsGroupByColumn = true;
        // A hidden column is skipped in headers and, as the tests show, in row cells, so the
        // values x1 to x3 never reach the sheet.
        orders.Columns[2].Hidden = true;
        orders.Columns[3].FooterText = "Sum";
        UltraGridBand items = new UltraGridBand(1, "Item", "Qty");
        UltraGridLayout layout = new UltraGridLayout(orders);
        layout.HeaderStyleDefault = new Style(Color.LightGray, true);

        GroupByRow north = new GroupByRow(layout.Rows, orders.Columns[0], "Region: North");
        UltraGridRow alice = new UltraGridRow(north.Rows, "North", "Alice", "x1", "10");
        new UltraGridRow(north.Rows, "North", "Bob", "x2", "20");
        // Footer keys are column indexes that count hidden and group-by columns. Key 3 is Amount,
        // which lands in the second visible position after Customer.
        north.Rows.SetFooterText(3, "Sum = 30");
        // This gives Alice a child collection of the items band, which the exporter writes under
        // her one outline level deeper, with its own Item/Qty header.
        alice.Rows = new RowsCollection(items);
        new UltraGridRow(alice.Rows, "Pen", "2");
        new UltraGridRow(alice.Rows, "Ink", "1");
        alice.Rows.SetFooterText(1, "Total = 3");
        GroupByRow south = new GroupByRow(layout.Rows, orders.Columns[0], "Region: South");
        new UltraGridRow(south.Rows, "South", "Carol", "x3", "5");
        south.Rows.SetFooterText(3, "Sum = 5");
        // The "<br>" splits this footer into two lines. The tests show that the same markup gives
        // a wrapped cell on a row 560 high.
        layout.Rows.SetFooterText(3, "Sum = 35<br>Average = 11.67");

        Worksheet worksheet = new Worksheet();
        new UltraGridExporter().Export(layout, worksheet);

        for (int i = 0; i < worksheet.Rows.Count; i++)
        {
            WorksheetRow row = worksheet.Rows[i];
            Console.Write("row {0} level {1} expanded {2} height {3}:", i, row.OutlineLevel, row.Expanded, row.Height);
            for (int j = 0; j < row.Cells.Count; j++)
            {
                WorksheetCell cell = row.Cells[j];
                Console.Write(" [{0}] {1} (wrap {2}, bold {3})", j, cell.Value, cell.CellFormat.WrapText, cell.CellFormat.Bold);
            }
            Console.WriteLine();
        }
    }
}
