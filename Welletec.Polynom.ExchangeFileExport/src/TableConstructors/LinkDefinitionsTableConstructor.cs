/*
 * Builds the link definitions table, one row per link definition code, describing both ends: name,
 * relation, code, multiplicity, aggregation, scopes, scope properties and options. Concepts met in
 * scopes or in the definition's concept list are also handed to the concepts table constructor.
 * AddLinkDef is the entry point, and after adding the row it passes the same definition to the
 * compatibility table constructor.
 */
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Common;
using Environment = System.Environment;

namespace Welletec.Polynom.ExchangeFileExport.TableConstructors
{
    public class LinkDefinitionsTableConstructor : ITableConstructor
    {
        #region Params

        public LinkDefinitionsTableConstructor(TableConstructorsManager tableConstructorsManager)
        {
            TableConstructorsManager = tableConstructorsManager;
            Table = new Table(GetHeaders(), Const.LINKSDEFINITIONS, Const.CODE);
        }
        public TableConstructorsManager TableConstructorsManager { get; }
        public Table Table { get; set; }

        #endregion //Params

        #region AddRow

        private void AddRow(ILinkDefinition linkDefinition)
        {
            // A definition whose code is already in the table is not added again, so reaching it
            // through several paths yields one row.
            if (Table.Contains(linkDefinition.Code))
            {
                return;
            }
            var values = new List<KeyValuePair<string, string>>();
            // The values follow the same order as the columns in GetHeaders.
            FillCollection(values, Const.NAME, linkDefinition.Name);
            FillCollection(values, Const.CODE, linkDefinition.Code);
            FillCollection(values, Const.DESCRIPTION, linkDefinition.Description.ToPlainText());
            FillCollection(values, Const.FOLDER, GetFolderPath(linkDefinition));
            FillCollection(values, Const.SOURCENAME, linkDefinition.Source.Name);
            FillCollection(values, Const.SOURCERELATION, linkDefinition.Source.RefersAs);
            FillCollection(values, Const.SOURCEDESCRIPTION, linkDefinition.Source.Description.ToPlainText());
            FillCollection(values, Const.SOURCE_END_CODE, linkDefinition.Source.Code);
            FillCollection(values, Const.SOURCEMULTIPLICITY, MultiplicityToString(linkDefinition.Source.Multiplicity));
            FillCollection(values, Const.SOURCEAGGREGATION, linkDefinition.Source.Aggregate.ToString());
            FillCollection(values, Const.SOURCESCOPE, ScopeToString(linkDefinition.Source, out var sourceScopeProperty));
            FillCollection(values, Const.SOURCESCOPEPROPERTY, sourceScopeProperty);
            FillCollection(values, Const.SOURCEOPTIONS, IntersectionTypeToStringBool(linkDefinition.Source.ComplexConditionForScopesRestriction.IntersectionType));
            FillCollection(values, Const.DESTINATIONNAME, linkDefinition.Destination.Name);
            FillCollection(values, Const.DESTINATIONRELATION, linkDefinition.Destination.RefersAs);
            FillCollection(values, Const.DESTINATIONDESCRIPTION, linkDefinition.Destination.Description.ToPlainText());
            FillCollection(values, Const.DESTINATION_END_CODE, linkDefinition.Destination.Code);
            FillCollection(values, Const.DESTINATIONMULTIPLICITY, MultiplicityToString(linkDefinition.Destination.Multiplicity));
            FillCollection(values, Const.DESTINATIONAGGREGATION, linkDefinition.Destination.Aggregate.ToString());
            FillCollection(values, Const.DESTINATIONSCOPE, ScopeToString(linkDefinition.Destination, out var destinationScopeProperty));
            FillCollection(values, Const.DESTINATIONSCOPEPROPERTY, destinationScopeProperty);
            FillCollection(values, Const.DESTINATIONOPTIONS, IntersectionTypeToStringBool(linkDefinition.Destination.ComplexConditionForScopesRestriction.IntersectionType));
            FillCollection(values, Const.CONCEPTS, ConceptsToString(linkDefinition.Concepts));
            Table.AddRow(values);
        }

        /// <summary>
        /// Passes only whether the end's restriction is Strict; every other intersection type is
        /// written as false.
        /// </summary>
        private string IntersectionTypeToStringBool(IntersectionType intersectionType) => TableConstructorsManager.CommonFunctions.BoolToIntString(intersectionType == IntersectionType.Strict);

        /// <summary>
        /// Writes each concept's AbsoluteCode followed by a line break, so C1 and C2 give C1, C2
        /// and a trailing break, and none give an empty string. Each concept is also registered
        /// with the concepts table.
        /// </summary>
        private string ConceptsToString(IModelCollection<IConcept> concepts)
        {
            var concs = string.Empty;
            foreach (var concept in concepts.GetRange(0, int.MaxValue))
            {
                concs += concept.AbsoluteCode;
                TableConstructorsManager.ConceptsTableConstructor.AddContract(concept);
                concs += Environment.NewLine;
            }
            return concs;
        }

        /// <summary>
        /// Returns the scope lines and puts the property conditions into scopeProperty. Lines are
        /// separated only between entries. Catalogs, groups and concepts come first, and any other
        /// scope kind throws ArgumentException.
        /// </summary>
        private string ScopeToString(ILinkDefinitionEnd linkEnd, out string scopeProperty)
        {
            var scopesColl = linkEnd.Scopes;
            var scopes = string.Empty;
            scopeProperty = string.Empty;
            foreach (var scopeEnd in scopesColl.GetRange(0, int.MaxValue))
            {
                if (scopes != string.Empty)
                {
                    scopes += Environment.NewLine;
                }
                switch (scopeEnd)
                {
                    case ICatalog catalog:
                        // Catalog, group and concept entries, like PROPERTY entries, are each
                        // written on their own line.
                        scopes += $"CATALOG#{catalog.Id}";
                        break;
                    case IGroup group:
                        scopes += $"GROUP#{group.Id}";
                        break;
                    case IConcept concept:
                        scopes += $"CONCEPT#{concept.AbsoluteCode}";
                        TableConstructorsManager.ConceptsTableConstructor.AddContract(concept);
                        break;
                    default:
                        throw new ArgumentException();
                }
            }
            var conditions = linkEnd.ComplexConditionForScopesRestriction.Conditions;
            foreach (var condition in conditions)
            {
                // Only simple conditions are written; any other condition kind is skipped.
                if (condition is not ISimpleCondition sCondition)
                    continue;
                // The property is the Id of the contract's property source whose definition equals
                // the condition's, falling back to the definition Id when there is no contract or
                // no match.
                var prop = sCondition.Contract?.ContractPropertySources.FirstOrDefault(t => t.GetPropertyDefinition().Equals(sCondition.Definition))?.Id.ToString() ?? sCondition.Definition.Id.ToString();
                if (string.IsNullOrEmpty(prop))
                    continue;
                if (scopes != string.Empty)
                {
                    scopes += Environment.NewLine;
                }
                scopes += $"PROPERTY#{prop}";
                var value = TableConstructorsManager.CommonFunctions.PropertyValueToString(sCondition.Value);
                if (scopeProperty != string.Empty)
                {
                    scopeProperty += "#$#";
                }
                // Conditions on properties 5 and 6 with values a and b give scope lines PROPERTY#5
                // and PROPERTY#6, and scopeProperty 5#Value=a#$#6#Value=b.
                scopeProperty += $"{prop}#Value={value}";
            }
            return scopes;
        }

        /// <summary>
        /// Zero and any unlisted value give an empty string; Many is written as OneOrMany.
        /// </summary>
        private string MultiplicityToString(LinkEndMultiplicity multiplicity)
        {
            switch (multiplicity)
            {
                case LinkEndMultiplicity.Zero:
                    return string.Empty;
                case LinkEndMultiplicity.One:
                    return "One";
                case LinkEndMultiplicity.ZeroOrOne:
                    return "ZeroOrOne";
                case LinkEndMultiplicity.Many:
                    return "OneOrMany";
                case LinkEndMultiplicity.ZeroOrMany:
                    return "ZeroOrMany";
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Builds the path from the owning group up to the root, so Sub inside Root gives Root/Sub.
        /// A null innermost name becomes empty, and an owning group is required.
        /// </summary>
        private string GetFolderPath(ILinkDefinition linkDefinition)
        {
            var parent = linkDefinition.OwnerGroup;
            var path = string.Empty;
            path = parent.Name ?? "";
            parent = parent.ParentGroup;
            while (parent is not null)
            {
                path = $"{parent.Name}/{path}";
                parent = parent.ParentGroup;
            }
            return path;
        }

        private void FillCollection(List<KeyValuePair<string, string>> values, string head, string value)
        {
            TableConstructorsManager.CommonFunctions.FillCollection(values, head, value);
        }
        #endregion //AddRow

        #region GetHeaders

        public List<string> GetHeaders()
        {
            return new List<string>()
            {
                Const.NAME, Const.CODE, Const.DESCRIPTION, Const.FOLDER, Const.SOURCENAME, Const.SOURCERELATION, Const.SOURCEDESCRIPTION,
                Const.SOURCE_END_CODE, Const.SOURCEMULTIPLICITY, Const.SOURCEAGGREGATION, Const.SOURCESCOPE, Const.SOURCESCOPEPROPERTY,Const.SOURCEOPTIONS,
                Const.DESTINATIONNAME, Const.DESTINATIONRELATION, Const.DESTINATIONDESCRIPTION, Const.DESTINATION_END_CODE, Const.DESTINATIONMULTIPLICITY,
                Const.DESTINATIONAGGREGATION, Const.DESTINATIONSCOPE, Const.DESTINATIONSCOPEPROPERTY, Const.DESTINATIONOPTIONS,Const.CONCEPTS
            };
        }

        #endregion //GetHeaders

        #region Add

        internal void AddLinkDef(ILinkDefinition definition)
        {
            // Compatibility rows are added on every call, even when AddRow found the code already
            // present and added nothing.
            AddRow(definition);
            TableConstructorsManager.CompatibilityTableConstructor.AddRowCompatibility(definition);
        }

        #endregion
    }
}
