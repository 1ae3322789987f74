/*
 * Holds every table constructor for one export and hands itself to each, so a constructor can
 * reach the others and the shared CommonFunctions while adding rows. An export first fills the
 * constructors, then calls Assemble, then SaveTables. Assemble runs the data-structure, document
 * and viewpoint constructors against the Session and collects elements that could not be taken
 * into an out list. SaveTables writes one sheet per table in a fixed order and numbers the sheets
 * one after another, starting at 1.
 */
using System.Collections.Generic;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using ApiObjectIdentifier = Welletec.Polynom.Wrapper.FullMdm.Classes.ApiObjectIdentifier;
using Welletec.Polynom.ExchangeFileExport.Model;
using Welletec.Polynom.ExchangeFileExport.TableConstructors.Data;

namespace Welletec.Polynom.ExchangeFileExport.TableConstructors;

public class TableConstructorsManager
{
    public ConceptPropertiesTableConstructor ConceptPropertiesTableConstructor;
    public ConceptsTableConstructor ConceptsTableConstructor;
    /// <summary>
    /// Starts empty and is filled from outside. Being a HashSet, it yields no defined enumeration
    /// order, so the data-structure sheets come out in whatever order the set yields.
    /// </summary>
    public HashSet<DataStructureTableConstructor> DataStructureTableConstructorList;
    public DocumentsTableConstructor DocumentTableConstructor;
    public FilesTableConstructor FilesTableConstructor;
    public FormulasTableConstructor FormulasTableConstructor;
    public GroupMetaDataTableConstructor GroupMetaDataTableConstructor;
    public LinkDefinitionsTableConstructor LinkDefinitionsTableConstructor;
    public LinksTableConstructor LinksTableConstructor;
    public PropertyDefinitionsTableConstructor PropertyDefinitionsTableConstructor;
    public ViewpointsTableConstructor ViewpointsTableConstructor;
    public MultipleClassificationTableConstructor MultipleClassificationTableConstructor;
    public LinkedPropertiesTableConstructor LinkedPropertiesTableConstructor;
    public TableSettingsTableConstructor TableSettingsTableConstructor;
    public PropertiesTableValuesTableConstructor PropertiesTableValuesTableConstructor;
    public PropertiesTableColumnsTableConstructor PropertiesTableColumnsTableConstructor;
    public CatalogMetadataTableConstructor CatalogMetadataTableConstructor;
    public CompatibilityTableConstructor CompatibilityTableConstructor;
    public RestrictiveListsTableConstructor RestrictiveListsTableConstructor;
    public MeasureEntityTableConstructor MeasureEntityTableConstructor;
    public MeasureUnitTableConstructor MeasureUnitTableConstructor;
    public CommonFunctions CommonFunctions;

    /// <summary>
    /// Session, flag and path are set before any constructor is created, so constructors can read
    /// them from the manager in their own constructors. CommonFunctions is created after several
    /// constructors; the shown ones only read it when rows are added, not when they are built.
    /// </summary>
    public TableConstructorsManager(string filepath, ISession session, bool isExportingLinkedElements = false)
    {
        Session = session;
        IsExportingLinkedElements = isExportingLinkedElements;
        Filepath = filepath;
        ConceptPropertiesTableConstructor = new ConceptPropertiesTableConstructor(this);
        ConceptsTableConstructor = new ConceptsTableConstructor(this);
        DataStructureTableConstructorList = new HashSet<DataStructureTableConstructor>();
        DocumentTableConstructor = new DocumentsTableConstructor(this);
        FilesTableConstructor = new FilesTableConstructor(this);
        GroupMetaDataTableConstructor = new GroupMetaDataTableConstructor(this);
        LinkDefinitionsTableConstructor = new LinkDefinitionsTableConstructor(this);
        LinksTableConstructor = new LinksTableConstructor(this);
        PropertyDefinitionsTableConstructor = new PropertyDefinitionsTableConstructor(this);
        ViewpointsTableConstructor = new ViewpointsTableConstructor(this);
        CommonFunctions = new CommonFunctions(this);
        FormulasTableConstructor = new FormulasTableConstructor(this);
        LinkedPropertiesTableConstructor = new LinkedPropertiesTableConstructor(this);
        PropertiesTableValuesTableConstructor = new PropertiesTableValuesTableConstructor(this);
        MultipleClassificationTableConstructor = new MultipleClassificationTableConstructor(this);
        TableSettingsTableConstructor = new TableSettingsTableConstructor(this);
        PropertiesTableColumnsTableConstructor = new PropertiesTableColumnsTableConstructor(this);
        CatalogMetadataTableConstructor = new CatalogMetadataTableConstructor(this);
        CompatibilityTableConstructor = new CompatibilityTableConstructor(this);
        RestrictiveListsTableConstructor = new RestrictiveListsTableConstructor(this);
        MeasureEntityTableConstructor = new MeasureEntityTableConstructor(this);
        MeasureUnitTableConstructor = new MeasureUnitTableConstructor(this);
    }

    public string Filepath { get; }
    /// <summary>
    /// The setter is private, so the session is fixed for the manager's lifetime once constructed.
    /// </summary>
    public ISession Session { get; private set; }
    public bool IsExportingLinkedElements { get; }

    /// <summary>
    /// Progress is started with the number of data-structure constructors before any of them runs.
    /// All three assembly steps share the single list assigned to nonImportedElements, so it
    /// gathers entries from data structures, then documents, then viewpoints.
    /// </summary>
    internal void Assemble(ProgressController progressController, out List<ApiObjectIdentifier> nonImportedElements)
    {
        nonImportedElements = new();
        progressController.StartAssembleDataStructures(DataStructureTableConstructorList.Count);
        foreach (var table in DataStructureTableConstructorList)
        {
            table.Assemble(progressController, Session, nonImportedElements);
        }
        DocumentTableConstructor.Assemble(progressController, Session, nonImportedElements);
        ViewpointsTableConstructor.Assemble(progressController, Session, nonImportedElements);
    }

    /// <summary>
    /// Produces one sheet per data-structure constructor and then 20 fixed sheets. With N data
    /// structures, those take sheet numbers 1 to N, catalog metadata gets N+1 and measure units get
    /// N+20. Changing the order of the Save calls changes the sheet numbers and order in the
    /// workbook.
    /// </summary>
    internal void SaveTables(
        SpreadsheetDocument spreadsheetDocument,
        Sheets? sheets,
        WorkbookPart workbookPart,
        ProgressController progressController,
        bool saveMandatory = true)
    {
        // The counter is post-incremented on each Save, so each table receives the next free
        // number.
        uint sheetNum = 1;
        foreach (var table in DataStructureTableConstructorList)
        {
            // Data-structure tables always pass true as the last argument, whatever saveMandatory
            // is.
            table.Table.Save(spreadsheetDocument, sheets, workbookPart, sheetNum++, progressController, true);
        }

        // The sort has to run before the matching Save calls below, because saving writes the rows
        // in their current order.
        ConceptPropertiesTableConstructor.Table.OrderByColumn(0);
        LinkedPropertiesTableConstructor.Table.OrderByColumn(3);

        CatalogMetadataTableConstructor.Table.Save(spreadsheetDocument, sheets, workbookPart, sheetNum++, progressController, false);
        // Only group metadata, concepts, concept properties and property definitions pass
        // saveMandatory through; every other fixed table passes false.
        GroupMetaDataTableConstructor.Table.Save(spreadsheetDocument, sheets, workbookPart, sheetNum++, progressController, saveMandatory);
        DocumentTableConstructor.Table.Save(spreadsheetDocument, sheets, workbookPart, sheetNum++, progressController, false);
        ViewpointsTableConstructor.Table.Save(spreadsheetDocument, sheets, workbookPart, sheetNum++, progressController, false);
        FilesTableConstructor.Table.Save(spreadsheetDocument, sheets, workbookPart, sheetNum++, progressController, false);
        LinksTableConstructor.Table.Save(spreadsheetDocument, sheets, workbookPart, sheetNum++, progressController, false);
        MultipleClassificationTableConstructor.Table.Save(spreadsheetDocument, sheets, workbookPart, sheetNum++, progressController, false);
        LinkDefinitionsTableConstructor.Table.Save(spreadsheetDocument, sheets, workbookPart, sheetNum++, progressController, false);
        CompatibilityTableConstructor.Table.Save(spreadsheetDocument, sheets, workbookPart, sheetNum++, progressController, false);
        ConceptsTableConstructor.Table.Save(spreadsheetDocument, sheets, workbookPart, sheetNum++, progressController, saveMandatory);
        ConceptPropertiesTableConstructor.Table.Save(spreadsheetDocument, sheets, workbookPart, sheetNum++, progressController, saveMandatory);
        PropertiesTableColumnsTableConstructor.Table.Save(spreadsheetDocument, sheets, workbookPart, sheetNum++, progressController, false);
        LinkedPropertiesTableConstructor.Table.Save(spreadsheetDocument, sheets, workbookPart, sheetNum++, progressController, false);
        PropertyDefinitionsTableConstructor.Table.Save(spreadsheetDocument, sheets, workbookPart, sheetNum++, progressController, saveMandatory);
        TableSettingsTableConstructor.Table.Save(spreadsheetDocument, sheets, workbookPart, sheetNum++, progressController, false);
        PropertiesTableValuesTableConstructor.Table.Save(spreadsheetDocument, sheets, workbookPart, sheetNum++, progressController, false);
        FormulasTableConstructor.Table.Save(spreadsheetDocument, sheets, workbookPart, sheetNum++, progressController, false);
        RestrictiveListsTableConstructor.Table.Save(spreadsheetDocument, sheets, workbookPart, sheetNum++, progressController, false);
        MeasureEntityTableConstructor.Table.Save(spreadsheetDocument, sheets, workbookPart, sheetNum++, progressController, false);
        MeasureUnitTableConstructor.Table.Save(spreadsheetDocument, sheets, workbookPart, sheetNum++, progressController, false);
    }
}
