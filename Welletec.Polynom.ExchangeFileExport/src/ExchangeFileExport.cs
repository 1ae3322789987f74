/*
 * Turns a selection of data, document and viewpoint objects into a spreadsheet workbook. Save
 * fetches each selected identifier from the session and picks or creates a data-structure table
 * constructor for the reference that owns the object. It then walks the object's groups depth
 * first, feeding groups and their members to the data, document or viewpoint constructor kept by a
 * single TableConstructorsManager. Once every item is fed, the manager assembles its tables,
 * returns a new selection list through the ref parameter and writes its sheets into a new workbook
 * at the save path. The progress controller is asked to check for cancellation before each object
 * is added.
 */
using Welletec.Polynom.ExchangeFileExport.Model;
using Welletec.Polynom.ExchangeFileExport.TableConstructors;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using ApiObjectIdentifier = Welletec.Polynom.Wrapper.FullMdm.Classes.ApiObjectIdentifier;
using System.Collections.Generic;
using System.Linq;
using Welletec.Polynom.ExchangeFileExport.TableConstructors.Data;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;

namespace Welletec.Polynom.ExchangeFileExport
{
    /// <summary>
    /// Keeps only the session between calls. Each Save builds its own manager, so separate calls
    /// share no table state.
    /// </summary>
    public class ExchangeFileExport
    {
        private readonly ISession _session;

        public ExchangeFileExport(ISession session)
        {
            _session = session;
        }

        /// <summary>
        /// The caller's selection variable is replaced with the list that Assemble produces, so
        /// after the call it points to a new list. The method has no false path and returns true
        /// whenever it reaches the end.
        /// </summary>
        public bool Save(ref List<ApiObjectIdentifier> selection, string savefileName, ProgressController progressController, bool isExportingLinkedElements)
        {
            // The progress controller receives the manager before any table is filled. The same
            // controller is later passed to Assemble and SaveTables.
            TableConstructorsManager tableConstructorsManager = new TableConstructorsManager(savefileName, _session, isExportingLinkedElements);
            progressController.InitTableConstructorManager(tableConstructorsManager);

            // calculating how much structure items are to be saved
            progressController.AddingStructureItems();

            foreach (var selectedObjectId in selection)
            {
                var selectedObject = _session.Objects.Get(selectedObjectId);

                // Computed before the type dispatch. For data objects it finds or creates the
                // constructor for the owning reference. For document and viewpoint objects it is
                // null, because those go to the manager's single document or viewpoint constructor
                // instead.
                DataStructureTableConstructor dataTableConstructor = GetDataTableConstructor(tableConstructorsManager, selectedObject);

                var selectedReference = selectedObject as IReference;
                // A reference is exported in full: every group of every catalog, then the document
                // catalog and viewpoint catalog when they are present.
                if (selectedReference != null)
                {
                    foreach (var catalog in selectedReference.Catalogs)
                    {
                        foreach (var group in catalog.Groups)
                        {
                            AddElementsFromGroupToDataListRecurs(group, dataTableConstructor, progressController);
                        }
                    }

                    if (selectedReference.DocumentCatalog != null)
                    {
                        foreach (var group in selectedReference.DocumentCatalog?.DocumentGroups)
                        {
                            AddElementsFromGroupToDocListRecurs(group, tableConstructorsManager.DocumentTableConstructor, progressController);
                        }
                    }

                    if (selectedReference.ViewpointCatalog != null)
                    {
                        foreach (var group in selectedReference.ViewpointCatalog?.ViewpointGroups)
                        {
                            AddElementsFromGroupToVpListRecurs(group, tableConstructorsManager.ViewpointsTableConstructor, progressController);
                        }
                    }
                }
                else
                {
                    // Each case sends the object, or all groups under it, to the constructor for
                    // its kind. An object of any other type adds nothing here.
                    switch (selectedObject)
                    {
                        case ICatalog selectedCatalog:
                            {
                                foreach (var groups in selectedCatalog.Groups)
                                {
                                    AddElementsFromGroupToDataListRecurs(groups, dataTableConstructor, progressController);
                                }
                                break;
                            }
                        case IGroup selectedGroup:
                            {
                                AddElementsFromGroupToDataListRecurs(selectedGroup, dataTableConstructor, progressController);
                                break;
                            }
                        case IElement selectedElement:
                            {
                                progressController.CheckCancellation();
                                dataTableConstructor.AddElement(selectedElement);
                                break;
                            }
                        case IDocumentCatalog selectedCatalog:
                            {
                                foreach (var groups in selectedCatalog.DocumentGroups)
                                {
                                    AddElementsFromGroupToDocListRecurs(groups, tableConstructorsManager.DocumentTableConstructor, progressController);
                                }

                                break;
                            }
                        case IDocumentGroup selectedGroup:
                            {
                                AddElementsFromGroupToDocListRecurs(selectedGroup, tableConstructorsManager.DocumentTableConstructor, progressController);
                                break;
                            }
                        case IDocument selectedElement:
                            {
                                progressController.CheckCancellation();
                                tableConstructorsManager.DocumentTableConstructor.AddElement(selectedElement);
                                break;
                            }
                        case IViewpointCatalog selectedCatalog:
                            {
                                foreach (var groups in selectedCatalog.ViewpointGroups)
                                {
                                    AddElementsFromGroupToVpListRecurs(
                                            groups,
                                            tableConstructorsManager.ViewpointsTableConstructor,
                                            progressController);
                                }

                                break;
                            }
                        case IViewpointGroup selectedGroup:
                            {
                                AddElementsFromGroupToVpListRecurs(
                                        selectedGroup,
                                        tableConstructorsManager.ViewpointsTableConstructor,
                                        progressController);
                                break;
                            }
                        case IViewpoint selectedElement:
                            {
                                progressController.CheckCancellation();
                                tableConstructorsManager.ViewpointsTableConstructor.AddElement(selectedElement);
                                break;
                            }
                    }
                }

                // The constructor is put into the manager's list only here, after it has been
                // filled. This lets GetDataTableConstructor find it for later selection items of
                // the same reference.
                if (dataTableConstructor != null)
                {
                    tableConstructorsManager.DataStructureTableConstructorList.Add(dataTableConstructor);
                }
            }

            // Runs once, after all selection items are fed, so each table is assembled from the
            // complete set of objects.
            tableConstructorsManager.Assemble(progressController, out var resultSelection);
            selection = resultSelection;

            // Disposing the document at the end of the using block writes the package to
            // savefileName. The workbook part, its Workbook and the Sheets element are created
            // here and passed in, so SaveTables receives a workbook that already has its Sheets
            // element.
            using (var document = SpreadsheetDocument.Create(savefileName, SpreadsheetDocumentType.Workbook))
            {
                var workbookPart = document.AddWorkbookPart();
                workbookPart.Workbook = new Workbook();
                var sheets = document.WorkbookPart.Workbook.AppendChild(new Sheets());

                progressController.SaveTables();
                tableConstructorsManager.SaveTables(document, sheets, workbookPart, progressController, true);
            }

            return true;
        }

        /// <summary>
        /// Returns the constructor that receives a data object's groups and elements, or null for
        /// document and viewpoint objects. For a reference, it first reuses a constructor already
        /// named after any of its catalogs and renames it to the reference. Example: selecting
        /// catalog "Pipes" of reference "Parts" creates a constructor named "Pipes"; selecting
        /// "Parts" afterwards finds it and renames it "Parts".
        /// </summary>
        private static DataStructureTableConstructor GetDataTableConstructor(
            TableConstructorsManager tableConstructorsManager,
            IApiObject apiObject)
        {
            var dataTableName = GetSheetName(apiObject, out var referenceName);
            if (apiObject is IReference selectedReference)
            {
                foreach (var catalog in selectedReference.Catalogs)
                {
                    var tableNameCatalog = tableConstructorsManager.DataStructureTableConstructorList
                        .FirstOrDefault(d => catalog.Name == d.Name);
                    if (tableNameCatalog != null)
                    {
                        tableNameCatalog.ChangeName(selectedReference.Name);
                        return tableNameCatalog;
                    }
                }
            }

            // Only the document and viewpoint cases of GetSheetName leave the names empty. Every
            // other path turns an empty name into *EMPTY*, so this returns null just for those
            // objects.
            if (dataTableName == string.Empty || referenceName == string.Empty)
            {
                return null;
            }

            // The reference name is tried first, then the catalog name. Example: with "Pipes"
            // already present, selecting catalog "Valves" of "Parts" matches neither name and gets
            // a new constructor named "Valves".
            var dataStructureTableConstructor = tableConstructorsManager.DataStructureTableConstructorList
                .FirstOrDefault(d => d.Name == referenceName)
                                            ?? tableConstructorsManager.DataStructureTableConstructorList
                                                .FirstOrDefault(d => d.Name == dataTableName);
            if (dataStructureTableConstructor == null)
            {
                // The new constructor is not yet in the manager's list. Save adds it once filling
                // is done.
                dataStructureTableConstructor = new DataStructureTableConstructor(tableConstructorsManager, dataTableName);
            }

            return dataStructureTableConstructor;
        }

        /// <summary>
        /// Returns the name of the owning catalog and sets referenceName to the name of that
        /// catalog's reference. A reference gives its own name for both. Groups and elements climb
        /// through ParentCatalog, and elements first go through OwnerGroup.
        /// </summary>
        private static string GetSheetName(IApiObject apiObject, out string referenceName)
        {
            referenceName = string.Empty;
            string dataTableName = "";
            switch (apiObject)
            {
                case IReference selectedReference:
                    referenceName = selectedReference.Name;
                    dataTableName = selectedReference.Name;
                    break;
                case ICatalog selectedCatalog:
                    referenceName = selectedCatalog.Reference.Name;
                    dataTableName = selectedCatalog.Name;
                    break;
                case IGroup selectedGroup:
                    referenceName = selectedGroup.ParentCatalog.Reference.Name;
                    dataTableName = selectedGroup.ParentCatalog.Name;
                    break;
                case IElement selectedElement:
                    referenceName = selectedElement.OwnerGroup.ParentCatalog.Reference.Name;
                    dataTableName = selectedElement.OwnerGroup.ParentCatalog.Name;
                    break;
                // Document and viewpoint objects return empty strings with referenceName still
                // empty. GetDataTableConstructor reads that as the signal to return null.
                case IDocumentCatalog _:
                    return string.Empty;
                case IDocumentGroup _:
                    return string.Empty;
                case IDocument _:
                    return string.Empty;
                case IViewpointCatalog _:
                    return string.Empty;
                case IViewpointGroup _:
                    return string.Empty;
                case IViewpoint _:
                    return string.Empty;
            }

            // This point is reached by the four data cases and by any type that matches no case.
            // In the latter, both names start empty and both become *EMPTY*.
            if (dataTableName == "")
            {
                dataTableName = "*EMPTY*";
            }

            if (referenceName == "")
            {
                referenceName = "*EMPTY*";
            }

            return dataTableName;
        }

        /// <summary>
        /// Adds the group itself first in every case, then its elements, then recurses into its
        /// subgroups. Example: group A with element e and subgroup B holding element f is added in
        /// the order A, e, B, f.
        /// </summary>
        private void AddElementsFromGroupToDataListRecurs(IGroup group, DataStructureTableConstructor dataStructureTableConstructor, ProgressController progressController)
        {
            progressController.CheckCancellation();
            dataStructureTableConstructor.AddElement(group);
            // The group has already been added, so this return only skips two loops that would do
            // nothing.
            if (!(group.Groups.Any() || group.Elements.Any()))
            {
                return;
            }

            foreach (var element in group.Elements)
            {
                progressController.CheckCancellation();
                dataStructureTableConstructor.AddElement(element);
            }

            foreach (var innerGroup in group.Groups)
            {
                AddElementsFromGroupToDataListRecurs(innerGroup, dataStructureTableConstructor, progressController);
            }
        }

        /// <summary>
        /// Unlike the data walk, a group is added only when it has no subgroups and no documents. A
        /// non-empty group contributes just its documents and its subgroups. Example: group A with
        /// document d and empty subgroup B adds d, then B, but never A.
        /// </summary>
        private void AddElementsFromGroupToDocListRecurs(IDocumentGroup group, DocumentsTableConstructor documentTableConstructor, ProgressController progressController)
        {
            progressController.CheckCancellation();
            if (!(group.DocumentGroups.Any() || group.Documents.Any()))
            {
                progressController.CheckCancellation();
                documentTableConstructor.AddElement(group);
                return;
            }

            foreach (var element in group.Documents)
            {
                progressController.CheckCancellation();
                documentTableConstructor.AddElement(element);
            }

            foreach (var innerGroup in group.DocumentGroups)
            {
                AddElementsFromGroupToDocListRecurs(innerGroup, documentTableConstructor, progressController);
            }
        }

        /// <summary>
        /// Follows the same rule as the document walk: only groups with no subgroups and no
        /// viewpoints are added themselves, and a non-empty group contributes just its viewpoints
        /// and subgroups.
        /// </summary>
        private void AddElementsFromGroupToVpListRecurs(
            IViewpointGroup group,
            ViewpointsTableConstructor viewpointsTableConstructor,
            ProgressController progressController)
        {
            progressController.CheckCancellation();
            if (!(group.ViewpointGroups.Any() || group.Viewpoints.Any()))
            {
                progressController.CheckCancellation();
                viewpointsTableConstructor.AddElement(group);
                return;
            }

            foreach (var element in group.Viewpoints)
            {
                progressController.CheckCancellation();
                viewpointsTableConstructor.AddElement(element);
            }

            foreach (var innerGroup in group.ViewpointGroups)
            {
                AddElementsFromGroupToVpListRecurs(innerGroup, viewpointsTableConstructor, progressController);
            }
        }
    }
}
