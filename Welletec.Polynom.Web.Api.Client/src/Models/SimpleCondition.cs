/*
 * Condition model referencing a contract, a property definition, a link definition end, a search
 * target qualifier and a value, with integer operation and option codes.
 */
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models
{
  public class SimpleCondition : Condition, ISimpleCondition
  {
    public IIdentifiableObject? Contract { get; set; }
    public IIdentifiableObject? Definition { get; set; }
    public IIdentifiableObject? LinkDefinitionEnd { get; set; }
    public int Operation { get; set; }
    public int Options { get; set; }
    public IIdentifiableObject? SearchConditionTargetQualifier { get; set; }
    public IIdentifiableObject? Value { get; set; }
  }
}
