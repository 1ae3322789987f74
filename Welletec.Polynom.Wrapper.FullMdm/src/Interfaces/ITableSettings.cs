/*
 * Declares table settings that hold column definitions created from a property qualifier. Delete,
 * can-delete and position operations each have two overloads, one taking the column definition and
 * one taking the qualifier. CanDeleteTableColumnDefinition mirrors DeleteTableColumnDefinition, so
 * a caller can check before deleting.
 */
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;

namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{
    [GenerationOptionsAttribute(GenerationOptions.ShouldBeGenerated)]
    public partial interface ITableSettings : IApiObject
    {
        IModelCollection<ITableColumnDefinition> TableColumnDefinitions { get; }

        /// <summary>
        /// The wrapper type is ITableSettingsBase, not a type named like this interface.
        /// </summary>
        new Properties.Extensions.Model.Ownership.Table.ITableSettingsBase WrapperTableSettings { get; }

        ITableColumnDefinition CreateTableColumnDefinition(IPropertyQualifier propertyQualifier);

        void DeleteTableColumnDefinition(ITableColumnDefinition tableColumnDefinition);

        void DeleteTableColumnDefinition(IPropertyQualifier propertyQualifier);

        bool CanDeleteTableColumnDefinition(ITableColumnDefinition tableColumnDefinition);

        bool CanDeleteTableColumnDefinition(IPropertyQualifier propertyQualifier);

        int GetColumnPosition(ITableColumnDefinition tableColumnDefinition);

        void SetColumnPosition(ITableColumnDefinition tableColumnDefinition, int newPosition);

        int GetColumnPosition(IPropertyQualifier propertyQualifier);

        void SetColumnPosition(IPropertyQualifier propertyQualifier, int newPosition);
    }
}
