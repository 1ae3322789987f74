/*
 * Request model for a comparing condition definition. Unlike most request models here, it has no
 * base class and uses plain fields, not Optional<T>.
 */
using Welletec.Polynom.Web.Api.Client.Interfaces;
namespace Welletec.Polynom.Web.Api.Client.Models;
public class UpdateComparingConditionDefinitionRequest : IUpdateComparingConditionDefinitionRequest
{
    public string Code { get; set; } = string.Empty;
    public IIdentifiableObject ComparingConditionDefinition { get; set; }
    public bool IsMandatory { get; set; }
    public int Operation { get; set; }
    public int Options { get; set; }
    public string Name { get; set; } = string.Empty;
}
