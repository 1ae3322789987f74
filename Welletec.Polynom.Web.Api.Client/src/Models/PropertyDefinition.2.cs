/*
 * Property definition with a default value reference, a description, a string id, a system flag
 * and two owner group references.
 */
namespace Welletec.Polynom.Web.Api.Client.Models;

using Welletec.Polynom.Web.Api.Client.Interfaces;

public class PropertyDefinition : PropertyDefinitionBase, IPropertyDefinition
{
    #region Public Properties

    public IIdentifiableObject DefaultPropertyValue { get; set; }

    /// <summary>
    /// Unlike Id, Description has no initializer and may be null.
    /// </summary>
    public string Description { get; set; }

    public string Id { get; set; } = string.Empty;

    public bool IsSystemObject { get; set; }

    public IIdentifiableObject OwnerBaseGroup { get; set; }

    public IIdentifiableObject OwnerGroup { get; set; }

    #endregion Public Properties
}
