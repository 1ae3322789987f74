/*
 * Gathers documents from elements and groups into a set of identifiers and, on Assemble, writes
 * one row per document with its catalog, its document-group chain and its own fields. Each call to
 * AddElement records the deepest document-group chain, which GetHeaders uses to size the group
 * column blocks, so every AddElement or AddDocuments call must come before Assemble. While writing
 * rows it passes catalogs, formulas, restricted lists and files to the other constructors. Changes
 * to Count are announced through PropertyChanged.
 */
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using ApiObjectIdentifier = Welletec.Polynom.Wrapper.FullMdm.Classes.ApiObjectIdentifier;
using IAbleToHaveId = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IAbleToHaveId;
using Welletec.Polynom.ExchangeFileExport.Model;
using Welletec.Polynom.ExchangeFileExport.TableConstructors.SubConstructors;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Welletec.Polynom.Common;
using Environment = System.Environment;
namespace Welletec.Polynom.ExchangeFileExport.TableConstructors.Data
{
    public class DocumentsTableConstructor : ITableConstructor, INotifyPropertyChanged
    {
        /// <summary>
        /// Identifiers are resolved again from the session during Assemble, and adding the same
        /// document twice keeps a single entry.
        /// </summary>
        private readonly HashSet<ApiObjectIdentifier> _elements = [];
        /// <summary>
        /// Deepest document-group chain seen by AddElement, counting the owner group itself. It
        /// stays zero for documents without an owner group.
        /// </summary>
        private int _maxCountGroup;

        public DocumentsTableConstructor(TableConstructorsManager tableConstructorsManager)
        {
            TableConstructorsManager = tableConstructorsManager;
            PropertyOwnerTableConstructor = new PropertyOwnerTableConstructor(this);
        }

        public PropertyOwnerTableConstructor PropertyOwnerTableConstructor { get; }

        public Table? Table { get; set; }
        public event PropertyChangedEventHandler? PropertyChanged;
        private void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        public TableConstructorsManager TableConstructorsManager { get; }
        public void Assemble(ProgressController progressController, ISession session, List<ApiObjectIdentifier> apiObjectIdentifiers)
        {
            progressController.StartAssembleDocuments();
            var headers = GetHeaders();
            // Headers are fixed here from _maxCountGroup; anything added after this call is not
            // reflected in the columns.
            Table = new Table(headers, Const.DOCUMENTS, Const.CODE);

            foreach (var objectIdentifier in _elements)
            {
                // Past the column limit, identifiers are returned through apiObjectIdentifiers and
                // no rows are written.
                if (Table.Headers.Count > Const.CountColumnsToOverflow)
                {
                    apiObjectIdentifiers.Add(objectIdentifier);
                    continue;
                }

                progressController.CheckCancellation();
                progressController.AddRowDocuments();
                var doc = session.Objects.Get<IAbleToHaveId>(objectIdentifier);
                AddRow(doc);
            }
        }
        /// <summary>
        /// Both documents and document groups reach this method, but only documents produce a row.
        /// Groups still register their catalog metadata and formulas.
        /// </summary>
        private void AddRow(IAbleToHaveId obj)
        {
            List<KeyValuePair<string, string>> values = [];
            FillCollection(values, Const.CODE, obj.Id.ToString());

            if (obj is IAbleToHaveUniqueId objectWithIdEx)
                FillCollection(values, Const.IDEXTERNAL_OBJ, objectWithIdEx.UniqueId);

            IDocumentGroup? owner = null;
            IDocument? document = null;
            if (obj is IDocument elem)
            {
                document = elem;
                owner = elem.OwnerGroup;
            }
            else if (obj is IDocumentGroup g)
                owner = g;

            // Collected from the owner upward and then reversed, so the group columns run
            // root-first, like the data-structure table.
            var groups = new List<IDocumentGroup>();
            while (owner is not null)
            {
                groups.Add(owner);
                owner = owner.ParentGroup;
            }
            groups = [.. groups.AsEnumerable().Reverse()];

            // A document without an owner group has no catalog, so its catalog columns stay empty.
            var catalog = groups.FirstOrDefault()?.ParentCatalog;
            if (catalog is not null)
            {
                TableConstructorsManager.CatalogMetadataTableConstructor.AddRow(catalog);

                var reference = catalog.Reference;
                FillCollection(values, Const.REFERENCE, reference.Name);
                FillCollection(values, Const.CATALOGCONCEPT, TableConstructorsManager.CommonFunctions.GetConceptsString(catalog));
                TableConstructorsManager.FormulasTableConstructor.AddAppointedFormulas(catalog);
            }

            // Each level fills GROUPS, IDEXTERNAL_GROUPS and CONCEPTS, matching the three-header
            // blocks in GetHeaders.
            foreach (var g in groups)
            {
                FillCollection(values, Const.GROUPS, g.Name);
                FillCollection(values, Const.IDEXTERNAL_GROUPS, g.Id.ToString());
                FillCollection(values, Const.CONCEPTS, TableConstructorsManager.CommonFunctions.GetConceptsString(g));
                TableConstructorsManager.FormulasTableConstructor.AddAppointedFormulas(g);
            }

            if (document is not null)
            {
                FillCollection(values, Const.NAME, document.Name);
                FillCollection(values, Const.RESTRICTIVELISTS, GetRestrictiveList(document.RestrictedListItems));
                string linked_to = string.Empty;
                // Each owner id is followed by a newline, including the last one. Example: owners
                // 3 and 8 give "3", newline, "8", newline.
                foreach (var linkedElement in document.DocumentOwners)
                {
                    linked_to += linkedElement.Id.ToString();
                    linked_to += Environment.NewLine;
                }
                FillCollection(values, Const.ELEMENTS, linked_to);
                FillCollection(values, Const.DESCRIPTION, document.Description.ToPlainText());
                FillCollection(values, Const.DESIGNATION, document.Designation);
                FillCollection(values, Const.CREATEDATE, TableConstructorsManager.CommonFunctions.DateTimeToString(document.CreationDate, true));
                PropertyOwnerTableConstructor.AddPropertyValues(document, values);

                TableConstructorsManager.FilesTableConstructor.AddFiles(document.Files);
                // Table is created in Assemble before any AddRow call, which is what the
                // null-forgiving operator relies on.
                Table!.AddRow(values, string.Empty);
            }
        }

        /// <summary>
        /// All restricted-list items are included here, with no filter on Value, and each list is
        /// registered with the restrictive-lists constructor.
        /// </summary>
        private string GetRestrictiveList(IModelCollection<IRestrictedListGroupPropertyOwnerItem> elementRestrictedListItems)
        {
            string restrictionList = string.Empty;
            foreach (var item in elementRestrictedListItems)
            {
                if (restrictionList != string.Empty)
                    restrictionList += Environment.NewLine;
                restrictionList += item.RestrictedList.Code;
                TableConstructorsManager.RestrictiveListsTableConstructor.AddRestrictedList(item.RestrictedList);
            }
            return restrictionList;
        }
        internal int Count => _elements.Count;

        private void FillCollection(List<KeyValuePair<string, string>> values, string head, string value)
        {
            TableConstructorsManager.CommonFunctions.FillCollection(values, head, value);
        }

        /// <summary>
        /// PropertyChanged for Count fires on every call, including when the identifier was already
        /// present and the count did not change.
        /// </summary>
        internal void AddElement(IAbleToHaveId element)
        {
            CheckGroupCount(element);

            _elements.Add(element.Identifier);
            OnPropertyChanged(nameof(Count));
        }
        internal void AddDocuments(IModelCollection<IDocument> documents)
        {
            foreach (var doc in documents)
            {
                AddElement(doc);
            }
        }

        /// <summary>
        /// Counts the levels from the owner up to the root. Example: a document in G2, where G2 is
        /// under G1, gives 2. A document group counts itself.
        /// </summary>
        private void CheckGroupCount(IApiObject element)
        {
            int count = 0;
            IDocumentGroup? owner = null;
            if (element is IDocument elem)
                owner = elem.OwnerGroup;
            else if (element is IDocumentGroup g)
                owner = g;

            while (owner is not null)
            {
                owner = owner.ParentGroup;
                count++;
            }

            if (count > _maxCountGroup)
                _maxCountGroup = count;
        }

        /// <summary>
        /// With no group levels recorded, a single GROUPS header still appears. Example: a depth of
        /// 0 gives 5 + 1 + 5 = 11 headers, and a depth of 2 gives 5 + 6 + 5 = 16.
        /// </summary>
        public List<string> GetHeaders()
        {
            List<string> headers =
            [
                Const.CODE,
                Const.IDEXTERNAL_OBJ,
                Const.REFERENCE,
                Const.CATALOGCONCEPT,
                Const.ELEMENTS
                ];

            if (_maxCountGroup == 0)
                headers.Add(Const.GROUPS);

            for (int i = 0; i < _maxCountGroup; i++)
            {
                headers.Add(Const.GROUPS);
                headers.Add(Const.IDEXTERNAL_GROUPS);
                headers.Add(Const.CONCEPTS);
            }

            headers.Add(Const.NAME);
            headers.Add(Const.RESTRICTIVELISTS);

            headers.Add(Const.DESCRIPTION);
            headers.Add(Const.DESIGNATION);
            headers.Add(Const.CREATEDATE);

            return headers;
        }
    }
}
