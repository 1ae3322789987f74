/*
 * Turns one property owner's properties into header/value pairs appended to a row list. It also
 * registers related data with the shared constructors of TableConstructorsManager: formulas,
 * non-empty table values, own property definitions, measure units and measure entities. At
 * construction it collects the code and description property sources of five known concepts, and
 * properties backed by those sources are not written as values.
 */
using System.Collections.Generic;
using System.Linq;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.ExchangeFileExport.TableConstructors.SubConstructors;
using Welletec.Polynom.Wrapper.FullMdm.Enums;

namespace Welletec.Polynom.ExchangeFileExport.TableConstructors.SubConstructors
{
    public class PropertyOwnerTableConstructor
    {
        /// <summary>
        /// This is the prefix for columns of properties that are not own. It is a public field, so
        /// callers may change it before rows are added.
        /// </summary>
        public string PropertyLabel = Const.PROPERTY_;

        public PropertyOwnerTableConstructor(ITableConstructor tableConstructor)
        {
            TableConstructor = tableConstructor;
            // Reads the session through tableConstructor.TableConstructorsManager, so that manager
            // must already be set on the passed constructor.
            InitNonImportedProp();
        }

        private void InitNonImportedProp()
        {
            ISessionObjects sessionObjects = TableConstructor.TableConstructorsManager.Session.Objects;
            IPropertyDefinition codePropertyDefinition =
                sessionObjects.GetKnownPropertyDefinition(KnownPropertyDefinitionKind.CodePropertyDefinition);
            IPropertyDefinition descriptionPropertyDefinition =
                sessionObjects.GetKnownPropertyDefinition(KnownPropertyDefinitionKind.DescriptionPropertyDefinition);
            // Holds ten entries: the code and description sources of CoreExtension,
            // AnyNonSecurable, Securable, SecurableContainer and Nameable.
            NonImportedConceptProp = [];
            NonImportedConceptProp.Add(sessionObjects.GetKnownConcept(KnownConceptKind.CoreExtension)
                .GetConceptPropertySource(codePropertyDefinition));
            NonImportedConceptProp.Add(sessionObjects.GetKnownConcept(KnownConceptKind.CoreExtension)
                .GetConceptPropertySource(descriptionPropertyDefinition));
            NonImportedConceptProp.Add(
                sessionObjects.GetKnownConcept(KnownConceptKind.AnyNonSecurable).GetConceptPropertySource(codePropertyDefinition));
            NonImportedConceptProp.Add(
                sessionObjects.GetKnownConcept(KnownConceptKind.AnyNonSecurable).GetConceptPropertySource(descriptionPropertyDefinition));
            NonImportedConceptProp.Add(
                sessionObjects.GetKnownConcept(KnownConceptKind.Securable).GetConceptPropertySource(codePropertyDefinition));
            NonImportedConceptProp.Add(
                sessionObjects.GetKnownConcept(KnownConceptKind.Securable).GetConceptPropertySource(descriptionPropertyDefinition));
            NonImportedConceptProp.Add(sessionObjects.GetKnownConcept(KnownConceptKind.SecurableContainer)
                .GetConceptPropertySource(codePropertyDefinition));
            NonImportedConceptProp.Add(sessionObjects.GetKnownConcept(KnownConceptKind.SecurableContainer)
                .GetConceptPropertySource(descriptionPropertyDefinition));
            NonImportedConceptProp.Add(
                sessionObjects.GetKnownConcept(KnownConceptKind.Nameable).GetConceptPropertySource(codePropertyDefinition));
            NonImportedConceptProp.Add(
                sessionObjects.GetKnownConcept(KnownConceptKind.Nameable).GetConceptPropertySource(descriptionPropertyDefinition));
        }

        public List<IContractPropertySource> NonImportedConceptProp { get; set; }
        public ITableConstructor TableConstructor { get; internal set; }

        internal void AddPropertyValues(IPropertyOwner propertyOwner,
                                        List<KeyValuePair<string, string>> values)
        {
            FillCollection(values, Const.OWNCONCEPTS,
                TableConstructor.TableConstructorsManager.CommonFunctions.GetElementOwnConcepts(propertyOwner));

            // References are excluded, while own, static and custom-format properties are
            // included.
            const PropertyCollectionOptions propOwnerCollOptions =
                PropertyCollectionOptions.ExcludeReferences |
                PropertyCollectionOptions.IncludeOwnProperties |
                PropertyCollectionOptions.IncludeStatic |
                PropertyCollectionOptions.IncludeFromCustomFormats;
            IReadOnlyList<IProperty> properties =
                propertyOwner.GetProperties(propOwnerCollOptions).GetRange(0, int.MaxValue);

            // Collects inherited concepts whose realization exists and has OwnPropertyValues
            // false, each followed by a newline. For qualifying concepts A and B this gives "A",
            // newline, "B", newline. If none qualify it stays empty but is still passed to
            // FillCollection.
            var inheritConceptString = "";
            var concepts = propertyOwner.InheritedConcepts.GetRange(0, int.MaxValue);
            foreach (IConcept concept in concepts)
            {
                IContractRealization contractredefinition =
                    propertyOwner.GetContractRealization(concept);
                if (contractredefinition != null && contractredefinition.OwnPropertyValues == false)
                {
                    inheritConceptString += concept.AbsoluteCode;
                    inheritConceptString += System.Environment.NewLine;
                }
            }


            FillCollection(values, Const.CONCEPTSINHERITANCE, inheritConceptString);
            foreach (IProperty property in properties)
            {
                IEvaluationPropertyInfo propinfo = property.EvaluationPropertyInfo;
                // Formulas are registered for every property that has Formula or AppointedFormula,
                // even when the export filter below skips the property's value.
                if (propinfo != null)
                {
                    if (propinfo.Formula != null || propinfo.AppointedFormula != null)
                    {
                        TableConstructor.TableConstructorsManager.FormulasTableConstructor.AddEvaluationPropertyInfo(
                            property);
                    }
                }


                // The link column is keyed by the contract source Id and holds the linked
                // element's UniqueId. If LinkableItem is null, no link column is written here.
                if (property.LinkedPropertyInfo != null && property.LinkedPropertyInfo.LinkableItem != null)
                {
                    FillCollection(values, Const.PROPERTYLINK_ + property.ContractPropertySource.Id,
                        (property.LinkedPropertyInfo.LinkableItem.LinkedElement).UniqueId);
                }

                // A property with no contract source is always processed. Otherwise it is
                // processed only if its source is not in NonImportedConceptProp.
                if (property.ContractPropertySource == null || IsExportedProperty(property))
                {
                    string value;
                    // A non-empty table value is also sent to the table-values constructor, and
                    // its string form is still computed below.
                    if (property.Value is ITablePropertyValue tableValue && tableValue.Rows.Any())
                    {
                        TableConstructor.TableConstructorsManager.PropertiesTableValuesTableConstructor.AddRow(
                            tableValue, property.ContractPropertySource);
                    }

                    value = TableConstructor.TableConstructorsManager.CommonFunctions.PropertyValueToString(
                        property.Value);

                    string name;
                    string label;
                    // Own properties are named by their definition Id with the OWNPROPERTY_
                    // prefix, and their definition is registered in two tables. Other properties
                    // use the concept source id with PropertyLabel.
                    if (property.IsOwn)
                    {
                        name = (property.Definition as IAbleToHaveId).Id.ToString();
                        label = Const.OWNPROPERTY_ + name;
                        TableConstructor.TableConstructorsManager.ConceptPropertiesTableConstructor.AddOwnProperty(
                            property.Definition);
                        TableConstructor.TableConstructorsManager.PropertyDefinitionsTableConstructor.AddPropertyDef(
                            property.Definition);
                    }
                    else
                    {
                        name = GetPropConceptSourceId(property);
                        label = PropertyLabel + name;
                    }

                    // The unit column shares the base name of the value column, for example UNIT_
                    // plus the same id.
                    if (PropertyHasNoDefaultMeasureUnit(property))
                    {
                        FillCollection(values, Const.UNIT_ + name,
                            ((property.Value as IDoublePropertyValue).MeasureUnit as ICodeableApiObject).Code);
                        TableConstructor.TableConstructorsManager.MeasureUnitTableConstructor.AddUnit(
                            (property.Value as IDoublePropertyValue).MeasureUnit);
                    }

                    // Linked properties never get a value column, even when LinkableItem is null
                    // and no link column was written.
                    if (value != string.Empty && property.LinkedPropertyInfo == null)
                    {
                        FillCollection(values, label, value);
                    }
                }
            }
        }

        /// <summary>
        /// Uses List.Contains, a linear search over the ten collected sources.
        /// </summary>
        private bool IsExportedProperty(IProperty property)
        {
            return !NonImportedConceptProp.Contains(property.ContractPropertySource);
        }

        /// <summary>
        /// Adds the definition's measure entity whenever the value is a double with a unit, even
        /// when the method then returns false.
        /// </summary>
        private bool PropertyHasNoDefaultMeasureUnit(IProperty property)
        {
            if ((property.Value as IDoublePropertyValue)?.MeasureUnit != null)
            {
                var propdef = property.Definition as IDoublePropertyDefinition;
                var measureUnit = (property.Value as IDoublePropertyValue)?.MeasureUnit;
                TableConstructor.TableConstructorsManager.MeasureEntityTableConstructor.AddMeasureEntity(propdef
                    ?.MeasureEntity);
                // Interface operands make != a reference comparison. If the definition is not an
                // IDoublePropertyDefinition, the right side is null, so any non-null unit gives
                // true.
                if (measureUnit != propdef?.MeasureEntity.BasicUnit)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Delegates to the shared CommonFunctions so concept source ids match those used by other
        /// tables.
        /// </summary>
        string GetPropConceptSourceId(IProperty property)
        {
            return TableConstructor.TableConstructorsManager.CommonFunctions.GetPropConceptSourceId(
            property.ContractPropertySource);
        }

        /// <summary>
        /// Same delegation as in FactoryTableConstructor, keeping row filling consistent across
        /// constructors.
        /// </summary>
        void FillCollection(List<KeyValuePair<string, string>> values, string head, string value)
        {
            TableConstructor.TableConstructorsManager.CommonFunctions.FillCollection(values, head, value);
        }
    }
}
