/*
 * Builds the component-constructor table: for each element factory table of the group element
 * factory, it writes one row and registers a matching FactoryTableConstructor in the factory
 * manager's list. Assemble ignores the session and only runs this pass.
 */
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.ExchangeFileExport.TableConstructors.Factories;
using System;
using System.Collections.Generic;

namespace Welletec.Polynom.ExchangeFileExport.TableConstructors.Data
{
  public class ComponentConstructorTableConstructor : ITableConstructor
  {
    public Table Table { get; set; }
    public FactoryTableConstructorManager FactoryTableConstructorManager { get; }
    public TableConstructorsManager TableConstructorsManager { get; }
    public ComponentConstructorTableConstructor(FactoryTableConstructorManager factoryTableConstructorManager, TableConstructorsManager tableConstructorsManager)
    {
      this.FactoryTableConstructorManager = factoryTableConstructorManager;
      this.TableConstructorsManager = tableConstructorsManager;
      var headers = GetHeaders();
      this.Table = new Table(headers, Const.COMPONENTCONSTRUCTORTABLE);
    }
    public void AddComponentLibraryTable()
    {
      // Each row holds the group's code, the table's name, prefix, concept string and its property
      // source ids, in the header order from GetHeaders.
      foreach (var item in this.FactoryTableConstructorManager.GroupElementFactory.ElementFactoryTables)
      {
        var values = new List<KeyValuePair<string, string>>();
        this.TableConstructorsManager.CommonFunctions.FillCollection(values, Const.CODE, this.FactoryTableConstructorManager.GroupElementFactory.Code);
        this.TableConstructorsManager.CommonFunctions.FillCollection(values, Const.TABLENAME, item.Name);
        this.TableConstructorsManager.CommonFunctions.FillCollection(values, Const.PREFIX, item.Prefix);
        this.TableConstructorsManager.CommonFunctions.FillCollection(values, Const.CONCEPTS, this.TableConstructorsManager.CommonFunctions.GetConceptsString(item));
        this.TableConstructorsManager.CommonFunctions.FillCollection(values, Const.COMPONENTCONSTRUCTORTABLEROWS, GetProps(item));
        this.Table.AddRow(values);
        this.FactoryTableConstructorManager.FactoryTableConstructors.Add(new FactoryTableConstructor(this.FactoryTableConstructorManager, this.TableConstructorsManager, item));
      }
    }

    /// <summary>
    /// Joins the property source ids with Environment.NewLine and no leading separator, so ids A
    /// and B give A, a newline, then B; no sources give an empty string.
    /// </summary>
    private string GetProps(IElementFactoryTable groupElementFactory)
    {
      string forReturn = String.Empty;
      foreach (var item in groupElementFactory.CoreContractPropertySources)
      {
        if (forReturn != String.Empty)
          forReturn += Environment.NewLine;
        forReturn += item.Id.ToString();
      }
      return forReturn;
    }

    public List<string> GetHeaders()
    {
      var forReturn = new List<string>() { Const.CODE, Const.TABLENAME, Const.PREFIX, Const.CONCEPTS, Const.COMPONENTCONSTRUCTORTABLEROWS };
      return forReturn;
    }

    public void Assemble(ISession session)
    {
      AddComponentLibraryTable();
    }
  }
}
