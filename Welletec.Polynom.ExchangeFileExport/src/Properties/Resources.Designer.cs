namespace Welletec.Polynom.ExchangeFileExport.Properties
{
  /// <summary>
  ///   A strongly-typed resource class, for looking up localized strings, etc.
  /// </summary>
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
  public partial class Resources
  {
    private static global::System.Resources.ResourceManager resourceMan;
    private static global::System.Globalization.CultureInfo resourceCulture;

    [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
    internal Resources()
    {
    }

    /// <summary>
    ///   Returns the cached ResourceManager instance used by this class.
    /// </summary>
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    public static global::System.Resources.ResourceManager ResourceManager
    {
      get
      {
        if (object.ReferenceEquals(resourceMan, null))
        {
          global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Welletec.Polynom.ExchangeFileExport.Properties.Resources", typeof(Resources).Assembly);
          resourceMan = temp;
        }
        return resourceMan;
      }
    }

    /// <summary>
    ///   Overrides the current thread's CurrentUICulture property for all
    ///   resource lookups using this strongly typed resource class.
    /// </summary>
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    public static global::System.Globalization.CultureInfo Culture
    {
      get
      {
        return resourceCulture;
      }
      set
      {
        resourceCulture = value;
      }
    }

    /// <summary>
    ///   Looks up a localized string similar to Выполняется отмена операции....
    /// </summary>
    public static string ExchangeFileExport_CancellingProcess
    {
      get
      {
        return ResourceManager.GetString("ExchangeFileExport_CancellingProcess", resourceCulture);
      }
    }

    /// <summary>
    /// Looks up a localized string similar to Объединяется структура....
    /// </summary>
    public static string ExchangeFileExport_CombiningStructure
    {
      get
      {
        return ResourceManager.GetString("ExchangeFileExport_CombiningStructure", resourceCulture);
      }
    }

    /// <summary>
    /// Looks up a localized string similar to Создаются строки в структуре данных....
    /// </summary>
    public static string ExchangeFileExport_CreatingDataStructureRows
    {
      get
      {
        return ResourceManager.GetString("ExchangeFileExport_CreatingDataStructureRows", resourceCulture);
      }
    }

    /// <summary>
    /// Looks up a localized string similar to Создаются строки в структуре документов....
    /// </summary>
    public static string ExchangeFileExport_CreatingDocumentRows
    {
      get
      {
        return ResourceManager.GetString("ExchangeFileExport_CreatingDocumentRows", resourceCulture);
      }
    }

    /// <summary>
    /// Looks up a localized string similar to Создаются строки в структуре точек видов....
    /// </summary>
    public static string ExchangeFileExport_CreatingViewpointsRows
    {
      get
      {
        return ResourceManager.GetString("ExchangeFileExport_CreatingViewpointsRows", resourceCulture);
      }
    }

    /// <summary>
    /// Looks up a localized string similar to Операция была прервана пользователем..
    /// </summary>
    public static string ExchangeFileExport_OpearationIsAbortedByUser
    {
      get
      {
        return ResourceManager.GetString("ExchangeFileExport_OpearationIsAbortedByUser", resourceCulture);
      }
    }

    /// <summary>
    /// Looks up a localized string similar to Сохраняется excel файл....
    /// </summary>
    public static string ExchangeFileExport_SavingTableFile
    {
      get
      {
        return ResourceManager.GetString("ExchangeFileExport_SavingTableFile", resourceCulture);
      }
    }
  }
}
