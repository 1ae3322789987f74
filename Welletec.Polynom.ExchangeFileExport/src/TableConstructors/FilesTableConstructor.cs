/*
 * Writes each exported file's body to disk beside the export file and adds a row describing it to
 * the files table. The manager supplies the export path and the shared formatting helpers.
 * AddFiles and AddFile both end in AddRow, which builds the row values, creates the target folder,
 * checks the name and writes the bytes. It adds the row only after the write succeeds.
 */
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Common;

namespace Welletec.Polynom.ExchangeFileExport.TableConstructors
{
    public class FilesTableConstructor : ITableConstructor
    {
        #region Params

        public Table Table { get; set; }
        public FilesTableConstructor(TableConstructorsManager tableConstructorsManager)
        {
            TableConstructorsManager = tableConstructorsManager;
            var headers = GetHeaders();
            // The table is named by Const.FILES and gets an empty string as its third argument,
            // where the formula and link tables pass Const.CODE.
            Table = new Table(headers, Const.FILES, "");
        }
        public TableConstructorsManager TableConstructorsManager { get; }

        #endregion //Params

        #region AddRow
        private void AddRow(IFile file)
        {
            var values = new List<KeyValuePair<string, string>>();
            FillCollection(values, Const.DOCUMENT, file.FilesOwner.Id.ToString());
            FillCollection(values, Const.DESCRIPTION, file.Description.ToPlainText());
            FillCollection(values, Const.CREATEDATE, TableConstructorsManager.CommonFunctions.DateTimeToString(file.CreationDate, true));
            var fileName = file.Name;
            // The folder is the export file name plus _DATA, then files, then the file Id. E.g.
            // export file C:\out\model.xlsx, Id 42 and name a.pdf give relative path
            // model_DATA\files\42\a.pdf on Windows; only this relative form goes into the table.
            var path = Path.Combine($"{Path.GetFileNameWithoutExtension(TableConstructorsManager.Filepath)}_DATA", "files", $"{file.Id}");
            var relativePath = Path.Combine(path, fileName);
            FillCollection(values, Const.PATH, relativePath);
            var dir = Path.GetDirectoryName(TableConstructorsManager.Filepath);
            var fullPath = Path.Combine(dir, relativePath);
            Directory.CreateDirectory(Path.Combine(dir, path));
            var invalid = Path.GetInvalidFileNameChars();
            // A name containing characters the file system rejects stops the export with an
            // exception naming the file and its document.
            if (fileName.Any(t => invalid.Contains(t)))
                throw new Exception($@"Недопустимое имя файла: {fileName}, Документ: {file.Document.Name}");
            if (File.Exists(fullPath))
            {
                File.Delete(fullPath);
            }
            File.WriteAllBytes(fullPath, file.Body);
            // The row is added last, so a failed write leaves no row pointing at a file that was
            // not written.
            Table.AddRow(values);
        }
        private void FillCollection(List<KeyValuePair<string, string>> values, string head, string value)
        {
            TableConstructorsManager.CommonFunctions.FillCollection(values, head, value);
        }

        #endregion //AddRow

        #region Add
        internal void AddFiles(IEnumerable<IFile> files)
        {
            foreach (var file in files)
            {
                AddFile(file);
            }
        }
        public void AddFile(IFile file)
        {
            AddRow(file);
        }
        #endregion //Add

        #region GetHeaders
        public List<string> GetHeaders()
        {
            return new List<string>() { Const.DOCUMENT, Const.DESCRIPTION, Const.CREATEDATE, Const.PATH };
        }

        #endregion //GetHeaders
    }
}
