/*
 * Contract shared by table builders: the table they fill, their manager and their column headers.
 */
using System.Collections.Generic;

namespace Welletec.Polynom.ExchangeFileExport.TableConstructors
{
  public interface ITableConstructor
  {
    Table Table { get; set; }
    TableConstructorsManager TableConstructorsManager { get; }    
    List<string> GetHeaders();
  }
}
