/*
 * Builds the sheet of template viewpoint table definitions for one group factory. The manager
 * passes in the group factory's TemplateViewpointTableDefinitions and later calls Assemble, after
 * the component and factory tables, and saves this table as the second-to-last sheet. GetHeaders
 * declares three columns, but Assemble itself fills only the template id cell. Any other cells in
 * a row come from PropertyOwnerTableConstructor.AddPropertyValues, which adds them after the id.
 */
using System.Collections.Generic;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.ExchangeFileExport.TableConstructors.SubConstructors;

namespace Welletec.Polynom.ExchangeFileExport.TableConstructors.Factories
{
    /// <summary>
    /// One row per template viewpoint table definition of the group factory, keyed by definition
    /// Id.
    /// </summary>
    public class FactoryTemplateViewpointTableConstructor : ITableConstructor
    {
        private readonly FactoryTableConstructorManager _factoryTableConstructorManager;
        /// <summary>
        /// Read only in Assemble, so the rows reflect the collection's contents at that moment. An
        /// empty collection adds no rows.
        /// </summary>
        private readonly IModelCollection<IViewpointTableDefinition> _templateViewpointTableDefinitions;

        public SubConstructors.PropertyOwnerTableConstructor PropertyOwnerTableConstructor { get; }

        public FactoryTemplateViewpointTableConstructor(FactoryTableConstructorManager factoryTableConstructorManager,
                                                        TableConstructorsManager tableConstructorsManager,
                                                        IModelCollection<IViewpointTableDefinition>
                                                                templateViewpointTableDefinitions)
        {
            _factoryTableConstructorManager = factoryTableConstructorManager;
            _templateViewpointTableDefinitions = templateViewpointTableDefinitions;
            TableConstructorsManager = tableConstructorsManager;
            // Created after TableConstructorsManager is assigned, so that property is already set
            // on this. Table is still null at this point.
            PropertyOwnerTableConstructor = new PropertyOwnerTableConstructor(this);

            // The sheet is named by a fixed constant rather than a per-table prefix, because there
            // is one such table per group factory.
            Table = new Table(GetHeaders(), Const.VIEWPOINTSTEMPLATES, "");
        }

        public Table Table { get; set; }
        public TableConstructorsManager TableConstructorsManager { get; }

        public List<string> GetHeaders()
        {
            return [
                    Const.IDEXTERNAL_GROUPS, Const.IDEXTERNAL_COMPONENTCONSTRUCTORVIEWPOINTTEMPLATE,
                    Const.OWNCONCEPTS
            ];
        }

        /// <summary>
        /// The session argument is not used. Rows come from the definitions given to the
        /// constructor.
        /// </summary>
        public void Assemble(ISession session)
        {
            foreach (IViewpointTableDefinition viewpointTableDefinition in _templateViewpointTableDefinitions)
            {
                var values = new List<KeyValuePair<string, string>>();
                // The id cell goes in first, so it leads the values list ahead of any property
                // cells.
                FillCollection(values, Const.IDEXTERNAL_COMPONENTCONSTRUCTORVIEWPOINTTEMPLATE,
                    viewpointTableDefinition.Id.ToString());

                PropertyOwnerTableConstructor.AddPropertyValues(viewpointTableDefinition, values);
                Table.AddRow(values, "");
            }
        }

        /// <summary>
        /// Delegates to the shared CommonFunctions, so cells are added the same way as in the other
        /// constructors.
        /// </summary>
        private void FillCollection(List<KeyValuePair<string, string>> values, string head, string value)
        {
            TableConstructorsManager.CommonFunctions.FillCollection(values, head, value);
        }
    }
}
