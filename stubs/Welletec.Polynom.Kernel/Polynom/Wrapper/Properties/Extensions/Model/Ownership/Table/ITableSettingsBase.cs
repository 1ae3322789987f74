// Stand-in for the catalogue engine: ITableSettingsBase, the table settings base contract of the property model (Ownership.Table). Not the real engine.
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.Table
{
    public interface ITableSettingsBase : IPublisher, IModelObject
    {
        ITableColumnDefinition AddTableColumnDefinition(IPropertyQualifier wrapperPropertyQualifier);

        void RemoveTableColumnDefinition(ITableColumnDefinition wrapperTableColumnDefinition);

        IModelCollection<ITableColumnDefinition> TableColumnDefinitions { get; }

        bool CanRemoveTableColumnDefinition(ITableColumnDefinition wrapperTableColumnDefinition);

        int GetTableColumnDefinitionPosition(ITableColumnDefinition wrapperTableColumnDefinition);

        void MoveTableColumnDefinition(ITableColumnDefinition wrapperTableColumnDefinition, int newPosition);
    }
}
