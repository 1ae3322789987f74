/*
 * Collects viewpoints and viewpoint groups and turns them into rows of the viewpoints table, one
 * row per collected element. AddElement and AddViewpoints fill a set of identifiers, notify Count
 * for ProgressController and track the deepest group nesting; Assemble later loads each object
 * from the session and writes its row. A row carries the catalog and reference, one
 * name/id/concept triple per enclosing group from the root down, and for viewpoints their own
 * fields, element ids, property values and a copy of the attached file next to the export.
 */
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using ApiObjectIdentifier = Welletec.Polynom.Wrapper.FullMdm.Classes.ApiObjectIdentifier;
using Welletec.Polynom.ExchangeFileExport.Model;
using Welletec.Polynom.ExchangeFileExport.TableConstructors.SubConstructors;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Common;
using Environment = System.Environment;

namespace Welletec.Polynom.ExchangeFileExport.TableConstructors.Data
{
  /// <summary>
  /// Класс, связывающий и хранящий всю обработку строк точек видов
  /// </summary>
  public class ViewpointsTableConstructor : ITableConstructor, INotifyPropertyChanged
  {
    private int _maxCountGroup;
    private IConcept _concept;
    private IConceptPropertySource _pathPropertySource;
    private IConceptPropertySource _fileNamePropertySource;
    /// <summary>
    /// A set, so an identifier added twice yields one row, though AddElement still raises Count
    /// each time.
    /// </summary>
    private readonly HashSet<ApiObjectIdentifier> _elements = new HashSet<ApiObjectIdentifier>();
    public event PropertyChangedEventHandler PropertyChanged;
    private void OnpropertyChanged(string propertyName)
    {
      PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }
    public Table Table { get; set; }
    public TableConstructorsManager TableConstructorsManager { get; }
    public PropertyOwnerTableConstructor PropertyOwnerTableConstructor { get; }
    public ViewpointsTableConstructor(TableConstructorsManager tableConstructorsManager)
    {
      this.TableConstructorsManager = tableConstructorsManager;
      this.PropertyOwnerTableConstructor = new PropertyOwnerTableConstructor(this);
      var headers = GetHeaders();
      // GetHeaders runs here before any element is added, while the nesting depth is still 0.
      this.Table = new Table(headers, Const.VIEWPOINTS, Const.CODE);
    }
    
    /// <summary>
    /// Сборка таблицы
    /// </summary>
    public void Assemble(ProgressController progressController, ISession session, List<ApiObjectIdentifier> apiObjectIdentifiers)
    {
      progressController.StartAssembleViewpoints();
      _concept = session.Objects.GetKnownConcept(KnownConceptKind.Viewpoint);
      _pathPropertySource = _concept.GetConceptPropertySource(session.Objects.GetKnownPropertyDefinition(KnownPropertyDefinitionKind.ViewpointFilePath));
      _fileNamePropertySource = _concept.GetConceptPropertySource(session.Objects.GetKnownPropertyDefinition(KnownPropertyDefinitionKind.ViewpointFileName));
      foreach (var id in _elements)
      {
        // While the header count exceeds Const.CountColumnsToOverflow, identifiers go to the
        // caller's list instead of becoming rows, and no progress step or cancellation check
        // happens for them.
        if (this.Table.Headers.Count > Const.CountColumnsToOverflow)
          apiObjectIdentifiers.Add(id);
        else
        {
          progressController.CheckCancellation();
          // Value is advanced before the row is built, so a failure inside AddRow still counts
          // this item.
          progressController.AddRowViewpoints();
          var viewpoint = session.Objects.Get<IAbleToHaveId>(id);
          AddRow(viewpoint, session);
        }
      }
        
    }
    /// <summary>
    /// Добавление стркои
    /// </summary>
    private void AddRow(IAbleToHaveId obj, ISession session)
    {
      var values = new List<KeyValuePair<string, string>>();            
      var guid = obj.Id;
      guid.ToString();
      var apiObject = obj as IAbleToHaveUniqueId;
      if (apiObject != null)
      {
        FillCollection(values, Const.IDEXTERNAL_OBJ, apiObject.UniqueId);
      }
      IViewpointGroup groupToAdd = null;
      IViewpoint viewpointToAdd = null;
      if (obj is IViewpoint viewpoint)
      {
        viewpointToAdd = viewpoint;
        groupToAdd = viewpoint.OwnerGroup;
      }
      else if (obj is IViewpointGroup viewpointGroup)
      {
        groupToAdd = viewpointGroup;
      }
      var groups = new List<IViewpointGroup>();
      // Walks from the innermost group up through ParentGroup, then reverses so the root comes
      // first; groups.First() needs at least one group, so a viewpoint without an owner group or
      // any other object type makes it throw.
      while (groupToAdd != null)
      {
        groups.Add(groupToAdd);                
        groupToAdd = groupToAdd.ParentGroup;
      };
      groups = groups.Reverse<IViewpointGroup>().ToList();
      var catalog = groups.First().ParentCatalog;
      this.TableConstructorsManager.CatalogMetadataTableConstructor.AddRow(catalog);
      var refe = catalog.Reference;
      this.FillCollection(values, Const.REFERENCE, refe.Name);
      this.FillCollection(values, Const.CATALOGCONCEPT, this.TableConstructorsManager.CommonFunctions.GetConceptsString(catalog));
      this.TableConstructorsManager.FormulasTableConstructor.AddAppointedFormulas(refe.ViewpointCatalog);
      foreach (var neg in groups)
      {
        this.FillCollection(values, Const.GROUPS, neg.Name);
        this.FillCollection(values,Const.IDEXTERNAL_GROUPS, neg.Id.ToString());
        this.FillCollection(values, Const.CONCEPTS, this.TableConstructorsManager.CommonFunctions.GetConceptsString(neg));
        this.TableConstructorsManager.FormulasTableConstructor.AddAppointedFormulas(neg);
      }
      // A group row uses its own id, the last and deepest in the chain, as its code.
      if (viewpointToAdd == null)
        this.FillCollection(values, Const.CODE, groups.Last().Id.ToString());
      else
      {
        this.FillCollection(values, Const.CODE, viewpointToAdd.Id.ToString());
        this.FillCollection(values, Const.NAME, viewpointToAdd.Name);
        this.FillCollection(values, Const.DESCRIPTION,viewpointToAdd.Description.ToPlainText());
        this.FillCollection(values, Const.ELEMENTS, GetElementsString(viewpointToAdd));
        // The stored path has backslashes turned into the platform separator and is lowercased,
        // then appended to the library path by plain string concatenation, so its leading
        // separator decides the join.
        var path = ((IStringPropertyValue)viewpointToAdd.GetPropertyValue(_pathPropertySource.AbsoluteCode))?.Value.Replace('\\', Path.DirectorySeparatorChar).ToLower();
        var filename = ((IStringPropertyValue)viewpointToAdd.GetPropertyValue(_fileNamePropertySource.AbsoluteCode))?.Value;
        var libraryPath = session.Storage.ComponentLibrary;
        if (libraryPath != null && path != null && filename != null)
        {
          var exactPath = Path.Combine(libraryPath + path, filename);
          if (path != "" && filename != "" && File.Exists(exactPath))
          {
            var shortname = Path.GetFileNameWithoutExtension(this.TableConstructorsManager.Filepath) + "_DATA";
            var fileFolder = Path.Combine(shortname, "Viewpoints", $"{viewpointToAdd.Id}");
            if (filename != null)
            {
              var relativePath = Path.Combine(fileFolder, filename);
              this.FillCollection(values, Const.FILE, relativePath);
              var absolutePath = Path.Combine(Path.GetDirectoryName(this.TableConstructorsManager.Filepath), relativePath);
              Directory.CreateDirectory(Path.GetDirectoryName(absolutePath));
              // An existing copy is deleted first because File.Copy without overwrite throws when
              // the target exists.
              if (File.Exists(absolutePath))
                File.Delete(absolutePath);
              File.Copy(exactPath, absolutePath);
            }
          }
        }
        PropertyOwnerTableConstructor.AddPropertyValues(viewpointToAdd, values);
      }
      this.Table.AddRow(values);

    }

    /// <summary>
    /// Every element id is preceded by a newline, so a non-empty result starts with a line break
    /// and a viewpoint without elements gives an empty string.
    /// </summary>
    private string GetElementsString(IViewpoint viewpoint)
    {
      var forReturn = "";
      foreach (var item in viewpoint.Elements)
        forReturn += Environment.NewLine + item.UniqueId;
      return forReturn;
    }

    internal int Count => _elements.Count;

    private void FillCollection(List<KeyValuePair<string, string>> values, string head, string value)
    {
      this.TableConstructorsManager.CommonFunctions.FillCollection(values, head, value);
    }

    /// <summary>
    /// Указание на наиболее "глубокое" положение вьюпоинта
    /// </summary>
    private void CheckGroupCount(IApiObject element)
    {
      // Counts the groups from the owner group up to the root: a viewpoint in a root group is
      // depth 1, one nested inside another group is depth 2; the maximum feeds GetHeaders.
      int count = 0;
      IViewpointGroup group = null;
      if (element is IViewpoint viewpoint)
        group = viewpoint.OwnerGroup;
      else if (element is IViewpointGroup viewpointGroup)
        group = viewpointGroup;
      while (group != null)
      {
        group = group.ParentGroup;
        count++;
      }
      if (count > _maxCountGroup)
        _maxCountGroup = count;
    }
    /// <summary>
    /// Добавление точки вида или группы
    /// </summary>
    internal void AddElement(IAbleToHaveId element)
    {
      _elements.Add(element.Identifier);
      this.OnpropertyChanged("Count");
      CheckGroupCount(element);
    }
    internal void AddViewpoints(IEnumerable<IViewpoint> viewpoints)
    {
      foreach (var viewpoint in viewpoints)
        this.AddElement(viewpoint);
    }
   
    /// <summary>
    /// Each level of depth adds a GROUPS, IDEXTERNAL_GROUPS, CONCEPTS triple in the order AddRow
    /// writes them; depth 2 gives 13 columns, depth 0 gives 8 with a single GROUPS column.
    /// </summary>
    public List<string> GetHeaders()
    {
      var forReturn = new List<string>();
      forReturn.Add(Const.CODE);
      forReturn.Add(Const.IDEXTERNAL_OBJ);
      forReturn.Add(Const.REFERENCE);
      forReturn.Add(Const.CATALOGCONCEPT);
      forReturn.Add(Const.ELEMENTS);
      if (this._maxCountGroup == 0)
      {
        forReturn.Add(Const.GROUPS);        
      }
      for (int i = 0; i < _maxCountGroup; i++)
      {
        forReturn.Add(Const.GROUPS);
        forReturn.Add(Const.IDEXTERNAL_GROUPS);
        forReturn.Add(Const.CONCEPTS);
      }
      forReturn.Add(Const.NAME);
      forReturn.Add(Const.DESCRIPTION);
      return forReturn;
    }


  }
}
