/*
 * Checks that Table writes one worksheet: a header row of value names, one row per key value, and
 * a new column whenever a row brings a name not yet seen.
 */
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using Table = Welletec.Polynom.ExchangeFileExport.Table;

namespace Welletec.Polynom.Web.Api.Data.Tests.ExchangeFileExport;

[TestFixture]
public class TableTests
{
    [Test]
    public void ASheetHoldsOneRowAKeyAndAColumnForEveryNewValueName()
    {
        // The columns start as Id and Name, the sheet is named Concepts, and Id is the key column.
        var table = new Table(["Id", "Name"], "Concepts", "Id");
        table.AddRow([new("Id", "1"), new("Name", "Bolt")]);
        // A second row with key 1 adds no row; the expected sheet keeps only Bolt for key 1.
        table.AddRow([new("Id", "1"), new("Name", "Nut")]);
        table.AddRow([new("Id", "2"), new("Code", "M8")]);

        using var stream = new MemoryStream();
        using (var document = SpreadsheetDocument.Create(stream, SpreadsheetDocumentType.Workbook))
        {
            var workbookPart = document.AddWorkbookPart();
            workbookPart.Workbook = new Workbook();
            var sheets = workbookPart.Workbook.AppendChild(new Sheets());
            table.Save(document, sheets, workbookPart, 1);
        }

        using var saved = SpreadsheetDocument.Open(stream, false);
        var sheet = saved.WorkbookPart.WorksheetParts.Single().Worksheet;
        var rows = sheet.Descendants<Row>().Select(row => string.Join("|", row.Elements<Cell>().Select(cell => cell.CellValue?.Text)));
        // Row 2 has no Name, so its Name cell is empty between the separators, and Code becomes
        // the third header.
        CollectionAssert.AreEqual(new[] { "Id|Name|Code", "1|Bolt", "2||M8" }, rows);
        Assert.AreEqual("Concepts", saved.WorkbookPart.Workbook.Descendants<Sheet>().Single().Name.Value);
    }
}
