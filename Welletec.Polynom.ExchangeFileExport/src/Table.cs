/*
 * Holds one spreadsheet sheet in memory as a header list and rows of string cells, then streams it
 * into an Open XML workbook. Rows are built from key/value pairs matched to headers by key, and
 * unknown keys add new columns. When a unique column is configured, a row whose key is already
 * stored is not added; its values go to a handler delegate instead. Save writes the sheet once and
 * empties each row's cells as it goes.
 */
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using DocumentFormat.OpenXml;
using Sheet = DocumentFormat.OpenXml.Spreadsheet.Sheet;
using System.Runtime;
using Row = DocumentFormat.OpenXml.Spreadsheet.Row;
using Welletec.Polynom.ExchangeFileExport.Model;

namespace Welletec.Polynom.ExchangeFileExport {
    public class Table {
        private List<string> _headers;
        private readonly string _name;
        /// <summary>
        /// Each entry pairs a row's unique key (empty when no unique column is set) with its cell
        /// values, in header order at the time the row was added.
        /// </summary>
        private List<(string, List<string>)>  _rows = new();
        /// <summary>
        /// Receives the incoming values and the cell list of the matching stored row, so a caller
        /// can merge duplicates into that row; it stays null until InitDelegate sets it.
        /// </summary>
        public Action<List<KeyValuePair<string, string>>, List<string>> AddNonUniqueValues { get; private set; }
        public string UniqueHead { get; }

        internal void InitDelegate(Action<List<KeyValuePair<string, string>>, List<string>> addValues) {
            AddNonUniqueValues = addValues;
        }

        public List<string> Headers
        {
            get { return _headers; }
            set { 
                _headers = value;
            }
        }

        public Table(List<string> headers, string name, string uniqueHead = "")
        {
            _headers = headers;
            _name = name;
            UniqueHead = uniqueHead;
        }
        /// <summary>
        /// Сортирует Таблицу по указанному индексу.
        /// </summary>
        public void OrderByColumn(int columnIndex) {
            _rows = _rows.OrderBy(x => x.Item2[columnIndex]).ToList();
        }

        public bool Contains(string uniqueValue) {
            return _rows.Any(t => t.Item1 == uniqueValue);
        }

        public bool Contains(string columnName, string value) {
            int i = _headers.FindIndex(t => t == columnName);
            foreach (var row in _rows) {
                if (row.Item2[i] == value) {
                    return true;
                }
            }
            return false;
        }

        public void AddRow(List<KeyValuePair<string, string>> values, string uniqueValue = "") {

            var row = new List<string>();

            // Deduplication applies only when a unique column is named. Find returns a default
            // tuple when no row matches, so a non-null part means a stored row has the same key. A
            // non-empty key that matches a stored row sends the values to the handler and adds no
            // row.
            if (UniqueHead != string.Empty) {
                uniqueValue = values.Find(t => t.Key == UniqueHead).Value;
                var existingRow = _rows.Find(t => t.Item1 == uniqueValue);
                if ((existingRow.Item1!=null || existingRow.Item2!=null) && uniqueValue!=string.Empty) {
                    AddNonUniqueValues?.Invoke(values, existingRow.Item2);
                    return;
                }
            }  

            // GetValue removes each matched pair from values, so after this loop only keys without
            // a header remain; headers with no value get an empty string.
            foreach (var head in _headers) {
                AddCell(values, row, head);
            }
            // Leftover keys become new headers appended after the existing ones. ToList iterates
            // over a snapshot because AddCell removes items from values. Example: headers [A, B]
            // and values [(B,"2"), (C,"3")] give row ["", "2", "3"] and headers [A, B, C]. A key
            // repeated in values becomes a second column.
            if (values.Any()) {
                foreach(var value in values.ToList()) {
                    _headers.Add(value.Key);
                    AddCell(values, row, value.Key);
                }
            }

            _rows.Add((uniqueValue,row));
        }

        private void AddCell(List<KeyValuePair<string, string>> values, List<string> row, string header) {
            row.Add(GetValue(values, header));
        }

        /// <summary>
        /// Takes the first pair whose key matches and removes it from the caller's list, so each
        /// pair fills one cell. Removing inside the loop is possible only because the method
        /// returns right after.
        /// </summary>
        private string GetValue(List<KeyValuePair<string, string>> values, string head) {
            foreach (var value in values) {
                if (value.Key == head) {
                    var returnValue = value.Value;
                    values.Remove(value);
                    return returnValue;
                }
            }
            return string.Empty;
        }

        public void Save(SpreadsheetDocument spreadsheetDocument,
            Sheets sheets,
            WorkbookPart workbookPart,
            uint id,
            ProgressController? progressController = null,
            bool isMandatory = false) {

            // A table with no rows produces no sheet unless isMandatory asks for one with only the
            // header row.
            if (_rows.Count == 0 && !isMandatory) {
                return;
            }
            // The new part's relationship id links the sheet entry to its content, and the caller
            // supplies SheetId.
            WorksheetPart worksheetPart = workbookPart.AddNewPart<WorksheetPart>();
            Sheet sheet = new Sheet() {
                Id = spreadsheetDocument.WorkbookPart.GetIdOfPart(worksheetPart),
                SheetId = id,
                Name = _name
            };
            sheets.Append(sheet);

            // OpenXmlWriter streams elements into the part, so every WriteStartElement needs a
            // matching WriteEndElement. The two calls after the row loop close SheetData and
            // Worksheet.
            using var openXmlWriter = OpenXmlWriter.Create(worksheetPart);
            openXmlWriter.WriteStartElement(new Worksheet());
            openXmlWriter.WriteStartElement(new SheetData());
            openXmlWriter.WriteStartElement(new Row());
            foreach (var header in _headers) {
                Cell cell = new Cell {
                    DataType = CellValues.String
                };
                cell.Append(new CellValue(header));
                openXmlWriter.WriteElement(cell);
            }
            openXmlWriter.WriteEndElement();
            foreach (var rowStr in _rows) {
                Row row = new Row();
                openXmlWriter.WriteStartElement(row);

                progressController?.CheckCancellation();
                // Cells carry no reference, so their column comes from their order. Empty values
                // are still written as cells without a value, which keeps later cells in their
                // columns.
                foreach (var value in rowStr.Item2) {
                    Cell cell = new Cell();
                    if (value != string.Empty) {
                        cell.CellValue = new CellValue(value);
                        cell.DataType = new EnumValue<CellValues>(CellValues.String);
                    }
                    openXmlWriter.WriteElement(cell);
                }
                openXmlWriter.WriteEndElement();
                // Each row's cells are cleared once written, so after Save the rows have no cells
                // left and a second Save would write empty rows.
                rowStr.Item2.Clear();
            }
            openXmlWriter.WriteEndElement();
            openXmlWriter.WriteEndElement();

            workbookPart.Workbook.Save();
        }

        internal void Reverse() {
            _rows.Reverse();
        }
    }
}
