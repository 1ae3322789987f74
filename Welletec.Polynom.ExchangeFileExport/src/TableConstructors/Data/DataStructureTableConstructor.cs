/*
 * Collects elements and groups into a set of identifiers, then on Assemble writes one row per
 * identifier into a data-structure table. Each row is the object's catalog, its chain of groups
 * from the root down and, for elements, its own values. While writing, it feeds related objects to
 * the sibling constructors reached through TableConstructorsManager. AddElement must run before
 * Assemble, because AddElement records the deepest group chain seen and GetHeaders uses that depth
 * to size the repeated group column blocks. When the header count exceeds
 * Const.CountColumnsToOverflow, identifiers are handed back to the caller instead of being
 * written.
 */
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using ApiObjectIdentifier = Welletec.Polynom.Wrapper.FullMdm.Classes.ApiObjectIdentifier;
using Welletec.Polynom.ExchangeFileExport.Model;
using Welletec.Polynom.ExchangeFileExport.TableConstructors.SubConstructors;
using System;
using System.Collections.Generic;
using System.Linq;
namespace Welletec.Polynom.ExchangeFileExport.TableConstructors.Data
{
    /// <summary>
    /// A manager may hold several instances, and AddElement and AddRow check all of them so that an
    /// object lands in at most one data-structure table.
    /// </summary>
    public class DataStructureTableConstructor : ITableConstructor
    {
        /// <summary>
        /// Holds identifiers only; live objects are fetched from the session again in Assemble, and
        /// duplicates collapse in the set.
        /// </summary>
        private readonly HashSet<ApiObjectIdentifier> _elements = [];
        /// <summary>
        /// One entry per group nesting level, and GetHeaders emits one group column block per
        /// entry. It starts with one entry, so the table always has at least one group block even
        /// for shallow objects.
        /// </summary>
        private readonly List<bool> _groupsHasConcepts = [false];
        private string _name;
        public DataStructureTableConstructor(TableConstructorsManager tableConstructorsManager, string name)
        {
            TableConstructorsManager = tableConstructorsManager;
            _name = name;
            PropertyOwnerTableConstructor = new PropertyOwnerTableConstructor(this);
        }
        public PropertyOwnerTableConstructor PropertyOwnerTableConstructor { get; }
        public bool Assembled { get; private set; }

        public Table? Table { get; set; }
        public string Name
        {
            get
            {
                return _name;
            }
        }
        public TableConstructorsManager TableConstructorsManager { get; }
        public bool AddElement(IPropertyOwner element)
        {

            // Returns false when any data-structure table in the manager, this one included,
            // already holds the identifier.
            if (CheckAddedElement(element))
                return false;
            // This runs before the group check below, so a group that is then rejected has still
            // widened the group levels used by GetHeaders.
            CheckGroupCount(element);



            // A group is refused, returning false, as soon as it has an element whose OwnerGroup
            // is that same group; only groups without such elements are stored.
            if (element is IGroup group)
                foreach (IElement el in group.Elements)
                {
                    if (el.OwnerGroup == group)
                        return false;
                }

            // HashSet.Add returns false for an identifier already present here, so the result
            // reports whether the set grew.
            return _elements.Add(element.Identifier);
        }

        public bool HasElement(ApiObjectIdentifier id)
        {
            return _elements.Contains(id);
        }

        /// <summary>
        /// Scans every data-structure table held by the manager, not only this one.
        /// </summary>
        private bool CheckAddedElement(IPropertyOwner element)
        {
            foreach (var p in TableConstructorsManager.DataStructureTableConstructorList)
            {
                if (p.HasElement(element.Identifier))
                    return true;
            }
            return false;
        }

        public void Assemble(ProgressController progressController, ISession session, List<ApiObjectIdentifier> apiObjectIdentifiers)
        {
            // Set before any row is written, so it is already true if the assembly stops partway.
            Assembled = true;
            progressController.StartAssembelDataStructure();
            // Headers are fixed here from the depth recorded by earlier AddElement calls; rows
            // added later do not widen them.
            var headers = GetHeaders();
            Table = new Table(headers, Name, Const.CODE);

            foreach (var objectIdentifier in _elements)
            {
                // When the header list exceeds the limit, each identifier goes into
                // apiObjectIdentifiers for the caller and no row is written.
                if (Table.Headers.Count > Const.CountColumnsToOverflow)
                {
                    apiObjectIdentifiers.Add(objectIdentifier);
                    continue;
                }
                progressController.CheckCancellation();
                progressController.AddRowDataStructure();
                var element = session.Objects.Get<IPropertyOwner>(objectIdentifier);
                AddRow(element);
                // Linked elements that are not in this table's own set get a row with
                // isExportLinks false, so their links are not passed on. They bypass AddElement,
                // so their group depth does not enlarge the headers.
                if (element is IElement ownerElement && TableConstructorsManager.IsExportingLinkedElements)
                {
                    foreach (var linkedElement in ownerElement.Links.SelectMany(t => t.LinkedItems).Select(linkedItem => linkedItem.LinkedElement))
                    {
                        if (!_elements.Contains(linkedElement.Identifier))
                            AddRow(linkedElement, false);
                    }
                }
            }
        }

        /// <summary>
        /// Builds the value list in the order catalog, then groups root-first, then the element's
        /// own fields, while registering the catalog, groups, restricted lists, links, documents
        /// and viewpoints with the other constructors.
        /// </summary>
        private void AddRow(IPropertyOwner obj, bool isExportLinks = true)
        {
            List<KeyValuePair<string, string>> values = [];

            var elementId = obj.Id.ToString();
            FillCollection(values, Const.GUIDINTERNAL, elementId);

            // The object is dropped if any data-structure table already holds a row for this id,
            // which also stops a linked element from being written twice.
            if (TableConstructorsManager.DataStructureTableConstructorList.Any(t => t.Table != null && t.Table.Contains(elementId)))
                return;

            if (obj is IAbleToHaveUniqueId uniqueId)
                FillCollection(values, Const.IDEXTERNAL_OBJ, uniqueId.UniqueId);
            IGroup? owner = null;
            IElement? element = null;

            if (obj is IElement elementObj)
            {
                element = elementObj;
                owner = elementObj.OwnerGroup;
            }
            else if (obj is IGroup group)
                owner = group;

            // Walks up from the owning group. Example: an element in C, where C is under B and B
            // is under A, collects [C, B, A], and the reversal gives [A, B, C], so the columns run
            // from the root down.
            var groups = new List<IGroup>();
            while (owner is not null)
            {
                groups.Add(owner);
                owner = owner.ParentGroup;
            }
            groups = [.. groups.AsEnumerable().Reverse()];

            // First throws when the list is empty, so the object must be a group or an element
            // that has an owner group.
            var catalog = groups.First().ParentCatalog;
            var reference = catalog.Reference;
            TableConstructorsManager.CatalogMetadataTableConstructor.AddRow(catalog);

            FillCollection(values, Const.REFERENCE, reference.Name);
            FillCollection(values, Const.IDEXTERNAL_REFERENCE, reference.Id.ToString());

            FillCollection(values, Const.CATALOGS, catalog.Name);
            FillCollection(values, Const.IDEXTERNAL_CATALOGS, catalog.Id.ToString());

            FillCollection(values, Const.CATALOGCONCEPT, TableConstructorsManager.CommonFunctions.GetConceptsString(catalog));
            FillCollection(values, Const.CATALOGTABLESETTINGS, GetTableSettings(catalog));

            // Each level fills the GROUPS, IDEXTERNAL_GROUPS, CONCEPTS and TABLESETTINGS values in
            // the same order as a header block from GetHeaders.
            foreach (var g in groups)
            {
                FillCollection(values, Const.GROUPS, g.Name);
                FillCollection(values, Const.IDEXTERNAL_GROUPS, g.Id.ToString());

                var concepts = TableConstructorsManager.CommonFunctions.GetConceptsString(g);
                FillCollection(values, Const.CONCEPTS, concepts);

                FillCollection(values, Const.TABLESETTINGS, GetTableSettings(g));

                TableConstructorsManager.GroupMetaDataTableConstructor.AddGroup(g);
            }

            FillCollection(values, Const.CODE, obj.Id.ToString());

            if (element is not null)
            {
                FillCollection(values, Const.NAME, element.Name);
                FillCollection(values, Const.RESTRICTIVELISTS, GetRestrictiveList(element.RestrictedListItems));
                PropertyOwnerTableConstructor.AddPropertyValues(element, values);

                // This is false only for linked elements added from Assemble.
                if (isExportLinks)
                    TableConstructorsManager.LinksTableConstructor.AddLinks(element.Links);
                TableConstructorsManager.DocumentTableConstructor.AddDocuments(element.Documents);
                TableConstructorsManager.ViewpointsTableConstructor.AddViewpoints(element.Viewpoints);

                // Elements filed under more than one parent group are also recorded in the
                // multiple-classification table.
                if (element.ParentGroups.Count > 1)
                {
                    TableConstructorsManager.MultipleClassificationTableConstructor.AddElement(element);
                }
            }

            // The null-forgiving operator relies on Assemble having created Table before it calls
            // AddRow.
            Table!.AddRow(values, string.Empty);
        }

        /// <summary>
        /// Only items whose Value is true are used. Example: true items with codes A and B give
        /// "A", a newline, then "B", and both lists are registered with the restrictive-lists
        /// constructor.
        /// </summary>
        private string GetRestrictiveList(IModelCollection<IRestrictedListGroupPropertyOwnerItem> elementRestrictedListItems)
        {
            string restrictionList = string.Empty;
            foreach (var item in elementRestrictedListItems.Where(t => t.Value))
            {
                if (restrictionList != string.Empty)
                    restrictionList += Environment.NewLine;
                restrictionList += item.RestrictedList.Code;
                TableConstructorsManager.RestrictiveListsTableConstructor.AddRestrictedList(item.RestrictedList);
            }
            return restrictionList;
        }
        /// <summary>
        /// Returns an empty string unless the settings are overridden. Example: two column
        /// definitions with ids 5 and 7 and Inherit set give "5\n7" followed by Const.Separator.
        /// </summary>
        private string GetTableSettings(IStructureItemWithTableSettings item)
        {
            string tableSettings = string.Empty;
            if (item.TableSettings.IsOverridden)
            {
                if (item.TableSettings.TableColumnDefinitions.Count == 0)
                {
                    // An overridden setting with no columns gets this fixed marker, so it differs
                    // from the empty string of a setting that is not overridden.
                    tableSettings = "#^#";
                }
                foreach (var ts in item.TableSettings.TableColumnDefinitions)
                {
                    TableConstructorsManager.TableSettingsTableConstructor.AddTableSettings(ts);
                    if (tableSettings == string.Empty)
                        tableSettings = ts.Id.ToString();
                    else
                        tableSettings += "\n" + ts.Id.ToString();
                }
                // The separator is appended whether or not any column id was written.
                tableSettings += item.TableSettings.Inherit ? Const.Separator : "";
            }
            return tableSettings;
        }
        internal int Count()
        {
            return _elements.Count;
        }
        private void FillCollection(List<KeyValuePair<string, string>> values, string head, string value)
        {
            TableConstructorsManager.CommonFunctions.FillCollection(values, head, value);
        }
        /// <summary>
        /// Eight catalog headers come first, then four per recorded group level, then CODE, NAME
        /// and RESTRICTIVELISTS. Example: with three levels this gives 8 + 12 + 3 = 23 headers.
        /// </summary>
        public List<string> GetHeaders()
        {
            List<string> headers =
            [
                Const.GUIDINTERNAL,
                Const.IDEXTERNAL_OBJ,
                Const.REFERENCE,
                Const.IDEXTERNAL_REFERENCE,
                Const.CATALOGS,
                Const.IDEXTERNAL_CATALOGS,
                Const.CATALOGCONCEPT,
                Const.CATALOGTABLESETTINGS
            ];

            // Only the number of entries matters here; the true or false values are not read.
            foreach (var _ in _groupsHasConcepts)
            {
                headers.Add(Const.GROUPS);
                headers.Add(Const.IDEXTERNAL_GROUPS);
                headers.Add(Const.CONCEPTS);
                headers.Add(Const.TABLESETTINGS);
            }

            headers.Add(Const.CODE);
            headers.Add(Const.NAME);
            headers.Add(Const.RESTRICTIVELISTS);
            return headers;
        }

        /// <summary>
        /// Measures the object's group chain, root first, and pads _groupsHasConcepts so it has at
        /// least that many levels. Entries are never removed.
        /// </summary>
        private void CheckGroupCount(IPropertyOwner element)
        {
            IGroup? owner = null;
            if (element is IElement elem)
                owner = elem.OwnerGroup;
            else if (element is IGroup g)
                owner = g;

            var groups = new List<IGroup>();
            while (owner is not null)
            {
                groups.Add(owner);
                owner = owner.ParentGroup;
            }
            groups.Reverse();

            while (_groupsHasConcepts.Count < groups.Count)
            {
                _groupsHasConcepts.Add(false);
            }

            // Once a level is marked true it stays true. A level is marked when its group has any
            // appointed concept that is not predefined.
            for (int i = 0; i < groups.Count; i++)
            {
                if (!_groupsHasConcepts[i])
                {
                    if (groups[i].AppointedConcepts.Where(t => !t.IsPredefined).Any())
                    {
                        _groupsHasConcepts[i] = true;
                    }
                }
            }
        }
        /// <summary>
        /// Name is read only when Assemble builds the table, so a rename after assembly leaves the
        /// existing table's name as it was.
        /// </summary>
        internal void ChangeName(string name)
        {
            _name = name;
        }
    }
}
