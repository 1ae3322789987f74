// Stand-in for the catalogue engine: ITableSettingsBase, the table settings base contract of the property model (Ownership.Table). Not the real engine.
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.Table
{
    public interface ITableSettingsBase : IPublisher, IModelObject
    {
        ITableColumnDefinition AddTableColumnDefinition(IPropertyQualifier propertyQualifier);

        void RemoveTableColumnDefinition(ITableColumnDefinition tableColumnDefinition);

        IModelCollection<ITableColumnDefinition> TableColumnDefinitions { get; }

        bool CanRemoveTableColumnDefinition(ITableColumnDefinition tableColumnDefinition);

        int GetTableColumnDefinitionPosition(ITableColumnDefinition tableColumnDefinition);

        void MoveTableColumnDefinition(ITableColumnDefinition tableColumnDefinition, int newPosition);
    }
}
