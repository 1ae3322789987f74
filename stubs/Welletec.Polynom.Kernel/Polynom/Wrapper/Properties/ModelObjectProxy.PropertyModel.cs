// Stand-in for the catalogue engine: what the property model's contracts, owners, properties and values do beyond keeping their members' values. Not the real engine.
using System.Collections;
using System.Data;
using System.Globalization;
using System.Reflection;
using Welletec.Polynom.Common.Values.Double;
using Welletec.Polynom.Engine.Common.Identificable;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Members;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.MetaInformation;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.MetaInformation.Common;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.StringAttributes;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.NumericProperties.DoubleProperties;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.TableProperties;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Concepts;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Concepts.Appointing;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Concepts.Customizing;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Contracts;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Documents;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Formulas;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Links;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.OwnerProperties;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.PropertyDefinitions;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Search;

namespace Welletec.Polynom.Wrapper.Properties
{
    public partial class ModelObjectProxy
    {
        /// <summary> The id of the engine's dimensionless measure unit, the basic unit of the storage's dimensionless measure. </summary>
        public static readonly Guid DimensionlessUnitId = Guid.Parse("487d5498-fdaf-4596-b1cb-8352fbdcf067");

        /// <summary>
        /// The members of the property model whose result comes from other objects: a contract's property source (made
        /// with the contract's own view of it, its contract property source, named after its definition unless named by hand); the contracts an owner realizes (an element also those its group appoints, a document the document concept); an
        /// owner's properties, one per property source of the contracts it realizes and per own definition, each made
        /// the first time it is asked for, and a property's value by its definition's code or its source's absolute code (a table definition's columns are its property sources); an item added with its
        /// description to a definition; what is assigned to a property (a value made from the value proxy); a link
        /// definition's ends, the link instances made at an end and the links of the items linked (an item's link at an
        /// end lists the items linked to it there); a formula's value for a property, and the properties evaluated by
        /// their formulas; the formulas an appointer appoints for a target, and those a property source's properties are
        /// evaluated by; a comparing condition's ends; the concepts an appointer (a group) appoints, and how it sees each; the files added to a document
        /// or a ticket, a file's size being that of its body; an element's extra locations; owners' values by qualifier, and a definition's value found by
        /// its hash and signature; an owner's value of a table definition and the rows added to it; an element's constructor
        /// location, read from its table of element factory codes; the measure of a double definition made without one, the
        /// dimensionless one.
        /// </summary>
        private bool TryInvokePropertyModel(MethodInfo method, object[] args, out object result)
        {
            result = null;
            switch (method.Name)
            {
                case "get_MeasureEntity" when this is IDoublePropertyDefinition && GetValue(nameof(IDoublePropertyDefinition.MeasureEntity)) == null:
                    // The storage's measure whose basic unit is the engine's dimensionless unit.
                    result = PropertiesModelRegistry()?.MeasurementsModelRegistry.AllMeasureEntities.FirstOrDefault(entity => entity.BasicUnit?.Id == DimensionlessUnitId);
                    return true;
                case "CreatePropertySource" when this is IConcept or ITablePropertyDefinition && args.Length > 0 && args[0] is IPropertyDefinition definition:
                    result = CreatePropertySource(definition);
                    return true;
                case "GetContractPropertySource" or "GetTablePropertyDefinitionColumn" when this is IContract && args[0] is IPropertySource source:
                    result = ContractPropertySourceOf(source);
                    return true;
                case "GetPropertySource" when this is IContract && args[0] is string code:
                    result = ContractPropertySources().Select(contractSource => contractSource.PropertySource).FirstOrDefault(source => source.Definition.Code == code);
                    return true;
                case "DeletePropertySource" when this is IContract && args[0] is IPropertySource source:
                    result = RemoveFromCollections(ContractPropertySourceOf(source)) | RemoveFromCollections(source);
                    return true;
                case "AddItem" when this is IPropertyDefinition && args.Length == 2 && IsModelContract(method.ReturnType):
                    // An item with its description (AddItem(newValue, newDescription)) is made at the end of the definition's items.
                    var item = Made(method.ReturnType, ("Value", args[0]), ("Description", args[1]), ("PropertyDefinition", this),
                        ("Position", (GetValue("Items") as IEnumerable)?.Cast<object>().Count() ?? 0));
                    AddTo("Items", item);
                    result = item;
                    return true;
                case "get_HasValues" when this is IPropertyDefinition:
                    // Whether a property of the definition holds a value.
                    result = (GetValue("ValueHolders") as List<IProperty> ?? []).Any(property => property.Value != null);
                    return true;
                case "GetPropValue" when args.Length == 3 && args[0] is ModelObjectProxy valueDefinition:
                    // The value of the definition with that hash and signature, among those its properties hold.
                    result = (valueDefinition.GetValue("ValueHolders") as List<IProperty> ?? []).Select(holder => holder.Value?.ToProxy())
                        .FirstOrDefault(proxy => proxy != null && proxy.Hash == (int)args[1] && proxy.GetSignature() == (Guid)args[2]);
                    return true;
                case "GetPropertyDefinition" or "GetPropDef" when args.Length == 0:
                    result = GetValue("Definition") ?? (GetValue("PropertySource") as IPropertySource)?.Definition;
                    return true;
                case "GetAutoGeneratedNamePreview" when this is IContractPropertySource:
                    // The name the contract gives the source when none is set by hand: its definition's.
                    result = (GetValue("PropertySource") as IPropertySource)?.Definition.Name;
                    return true;
                case "GetConceptPropertySources" when args.Length == 1 && args[0] is IPropertyDefinition definition:
                    result = Collection(ContractPropertySources().OfType<IConceptPropertySource>().Where(source => source.GetPropertyDefinition() == definition));
                    return true;
                case "GetContractPropertySource" when this is IPropertySource && args[0] is ModelObjectProxy sourceContract:
                    // The contract's view of this property source.
                    result = sourceContract.ContractPropertySourceOf(this);
                    return true;
                case "get_ContractPropertySources" when this is IContract:
                    result = new Shown<IContractPropertySource>(ContractPropertySources);
                    return true;
                case "get_AllPropertySources" when this is IContract:
                    result = new Shown<IPropertySource>(() => ContractPropertySources().Select(source => source.PropertySource));
                    return true;
                case "RealizeContract" when this is IPropertyOwner && args[0] is IContract contract:
                    Realize(contract);
                    result = Made(typeof(IContractRealization), ("Contract", contract), ("PropertyOwner", this));
                    return true;
                case "DerealizeContract" when this is IPropertyOwner && args[0] is IContract contract:
                    result = RemoveFromCollections(contract);
                    return true;
                case "Realizes" when this is IPropertyOwner owner && args[0] is IContract contract:
                    result = owner.AllContracts.Contains(contract);
                    return true;
                case "get_AllContracts" when this is IPropertyOwner owner:
                    // Those it realizes, the concepts its group appoints (an element of a group) and the storage's document concept (a document).
                    result = new Shown<IContract>(() => owner.RealizedContracts
                        .Union((this as Extensions.Model.StandardReferences.IElement)?.OwnerGroup?.AllAppointedConcepts.Select(appointed => appointed.Concept) ?? [])
                        .Union(this is Extensions.Model.Documents.IDocument ? [PropertiesModelRegistry().ConceptsPackageRegistry.DocumentConcept] : []).ToList());
                    return true;
                case "GetProperties" when this is IPropertyOwner owner:
                    result = ContractProperties().Concat(owner.Properties.Where(property => property.IsOwn)).ToList();
                    return true;
                case "get_Properties" when this is IPropertyOwner:
                    // One per property source of its contracts (made the first time it is asked for), and its own.
                    ContractProperties();
                    result = OwnerProperties();
                    return true;
                case "GetPropertyValue" when this is IPropertyOwner owner && args[0] is string code:
                    // The value of its property of the definition of that code, or of the contract property source of that absolute code.
                    result = owner.Properties.FirstOrDefault(property => property.Definition.Code == code || property.ContractPropertySource?.AbsoluteCode == code)?.Value;
                    return true;
                case "GetProperty" when this is IPropertyOwner && args.Length > 0 && args[0] is IPropertyQualifier qualifier:
                    result = Property(qualifier);
                    return true;
                case "CreateProperty" or "CreateContractProperty" when args.Length == 3 && args[0] is ModelObjectProxy owner && args[1] is IPropertyQualifier qualifier:
                    // A property made for a contract's property source makes its owner realize the contract.
                    if (qualifier is IContractPropertySource { Contract: { } realized })
                    {
                        owner.Realize(realized);
                    }

                    result = owner.Property(qualifier);
                    return true;
                case "EnsurePropertyValue" when this is ITablePropertyDefinition && args[0] is ModelObjectProxy tableContract && args[1] is ModelObjectProxy tableOwner:
                    // The owner's value of this table definition, by the contract's source of it: made without rows the first time.
                    var tableProperty = (ModelObjectProxy)tableOwner.Property(tableContract.ContractPropertySources().First(source => source.GetPropertyDefinition() == this));
                    if (tableProperty.GetValue("Value") == null)
                    {
                        tableProperty.SetValue("Value", Made(typeof(ITablePropertyValue), ("Owner", tableOwner), ("Qualifier", tableProperty.GetValue("Qualifier")), ("Definition", this)));
                    }

                    result = tableProperty.GetValue("Value");
                    return true;
                case "AddRow" when this is ITablePropertyValue:
                    var tableRow = Made(typeof(ITablePropertyRow), ("OwningValue", this), ("TablePropertyValue", this), ("Owner", GetValue("Owner")),
                        ("Position", ((ITablePropertyValue)this).Rows.Count()));
                    tableRow._owner = this;
                    AddTo(nameof(ITablePropertyValue.Rows), tableRow);
                    result = tableRow;
                    return true;
                case "GetElementFactoryLocation" when PropertiesModelRegistry()?.PropertyDefinitionsPackageRegistry.ElementFactoryCodePropDef is { } factoryCodes:
                    // Made of the rows of its table of element factory codes, each a factory table row's absolute code
                    // ("ef::" code ":" prefix ":" id, and its parameters): the factory's code once, then each row's prefix and id.
                    var rowCodes = ((ITablePropertyValue)((IPropertyOwner)this).Properties.FirstOrDefault(property => property.Definition == factoryCodes)?.Value)?.Rows
                        .Select(row => ((ModelObjectProxy)row.GetProperties(default).First().Value).GetValue("Value") as string).ToList();
                    result = rowCodes == null ? null : string.Concat(rowCodes.Select((code, i) => i == 0 ? code : code.Substring(code.IndexOf(':', "ef::".Length))));
                    return true;
                case "DetectNotLinkedPropertyQualifier" when args[0] is ModelObjectProxy contract && args[1] is IPropertyDefinition definition:
                    result = contract.ContractPropertySources().FirstOrDefault(source => source.GetPropertyDefinition() == definition);
                    return true;
                case "Assign" when this is IProperty && args.Length == 2:
                    SetValue("Value", args[0] is PropertyValueProxy assigned ? Value(assigned, (IPropertyDefinition)GetValue("Definition")) : args[0]);
                    SetValue("MeasureUnit", args[1]);
                    if (args[0] is StringPropertyValueProxy text && GetValue("Owner") is ModelObjectProxy named && named.IsNameDefinition((IPropertyDefinition)GetValue("Definition")))
                    {
                        // A value of a system name property is its owner's name (an element made without a name and given its values).
                        named.SetValue("Name", text.Value);
                    }

                    return true;
                case "DeleteValue" when this is IProperty:
                    SetValue("Value", null);
                    return true;
                case "CreateLinkDefinitionEnd" when args.OfType<ILinkDefinition>().FirstOrDefault() is ModelObjectProxy definition:
                    var arguments = method.GetParameters().Select((parameter, i) => (parameter.Name, Value: args[i])).ToDictionary(pair => pair.Name!, pair => pair.Value);
                    var end = Made(typeof(ILinkDefinitionEnd), ("Name", arguments["name"]), ("Definition", definition), ("Multiplicity", arguments["multiplicity"]));
                    if (arguments.TryGetValue("id", out var id))
                    {
                        end.SetValue("Id", id);
                    }

                    end._owner = definition;
                    definition.SetValue((string)arguments["referenceName"], end);
                    result = end;
                    return true;
                case "get_Source" or "get_Destination" when this is IComparingConditionDefinition && GetValue(method.Name.Substring(4)) == null
                                                            && GetValue(nameof(IComparingConditionDefinition.LinkDefinition)) is ILinkDefinition compared:
                    // A comparing condition's ends, one at each end of its link definition, made the first time they are read.
                    var conditionEnd = Made(typeof(IComparingConditionDefinitionEnd), ("ComparingConditionDefinition", this),
                        ("LinkDefinitionEnd", method.Name == "get_Source" ? compared.Source : compared.Destination));
                    conditionEnd._owner = this;
                    SetValue(method.Name.Substring(4), conditionEnd);
                    result = conditionEnd;
                    return true;
                case "get_OtherEnd" when this is ILinkDefinitionEnd thisEnd:
                    result = thisEnd.Definition.Source == this ? thisEnd.Definition.Destination : thisEnd.Definition.Source;
                    return true;
                case "get_LinkedElement" when this is Extensions.Model.StandardReferences.IElement:
                    // An element is linked as itself (a catalogued item stands for the element it is of).
                    result = this;
                    return true;
                case "CreateLinkInstance" when this is ILinkDefinitionEnd && args[0] is ModelObjectProxy otherEndItem && args[1] is ModelObjectProxy thisEndItem:
                    result = CreateLinkInstance(otherEndItem, thisEndItem);
                    return true;
                case "DeleteLinkInstance" when this is ILinkDefinitionEnd && args[0] is ModelObjectProxy otherEndItem && args[1] is ModelObjectProxy thisEndItem:
                    result = DeleteLinkInstance(otherEndItem, thisEndItem);
                    return true;
                case "Evaluate" when this is IFormula && args.Length == 1 && args[0] is IProperty evaluated:
                    result = EvaluateFormula(evaluated);
                    return true;
                case "Evaluate" when this is IProperty evaluatedProperty && args.Length == 0:
                    ((ModelObjectProxy)evaluatedProperty.EvaluationPropertyInfo)?.EvaluateProperty();
                    return true;
                case "Evaluate" when this is IEvaluationPropertyInfo:
                    EvaluateProperty();
                    return true;
                case "GetOwnerProperties" when this is IPropertyOwner:
                    result = Made(typeof(IOwnerProperties), ("Owner", this));
                    return true;
                case "GetFormulaProperties" when GetValue("Owner") is IPropertyOwner formulaOwner:
                    result = formulaOwner.GetProperties(default)
                        .Where(property => property.EvaluationPropertyInfo is { UsePropertyValue: false } info
                                           && (info.Formula ?? info.AppointedFormula?.Formula) is { } formula && (args[0] == null || formula == args[0]))
                        .ToList();
                    return true;
                case "AddConcept" when this is IConceptAppointer && args[0] is IConcept appointedConcept:
                    var appointed = Made(typeof(IAppointedConcept), ("Concept", appointedConcept), ("ConceptAppointer", this), ("IsInheritable", true),
                        ("Position", ((IConceptAppointer)this).AppointedConcepts.Count()));
                    AddTo(nameof(IConceptAppointer.AppointedConcepts), appointed);
                    AddTo(nameof(IConceptAppointer.Concepts), appointedConcept);
                    result = appointed;
                    return true;
                case "RemoveConcept" or "RemoveConceptAndItsOwnRealizations" when this is IConceptAppointer appointer && args[0] is IConcept removedConcept:
                    RemoveFromCollections(appointer.AppointedConcepts.FirstOrDefault(existing => existing.Concept == removedConcept));
                    result = RemoveFromCollections(removedConcept);
                    return true;
                case "get_AllAppointedConcepts" or "get_EffectiveAppointedConcepts" when this is IConceptAppointer appointer:
                    // Its own, and those its super appointer passes on.
                    result = new Shown<IAppointedConcept>(() => appointer.AppointedConcepts.Concat(appointer.SuperAppointer?.AllAppointedConcepts.Where(inherited => inherited.IsInheritable) ?? []));
                    return true;
                case "get_FilteredItemsOrdered" when this is Extensions.Model.Catalogization.IMultiGroup:
                    // What a group holds that is no group: its elements or documents, and its multi-catalogued items.
                    result = new Shown<IModelObject>(() =>
                    {
                        lock (_values)
                        {
                            return Collections().SelectMany(collection => collection.Cast<object>()).OfType<IModelObject>()
                                .Where(item => item is Common.Extensions.Model.Catalogization.IBaseGroupMember or Extensions.Model.Catalogization.IMultiCatalogedItem).Distinct().ToList();
                        }
                    });
                    return true;
                case "GetAssignedPropValues" or "SafeGetAssignedPropValues" when args[0] is IEnumerable<IPropertyOwner> owners:
                    // By each owner's data, the owner and the values its properties hold for the qualifiers asked for (all its values when none are).
                    result = owners.ToDictionary(owner => owner.Data, owner => Tuple.Create(owner, owner.Properties
                        .Where(property => property.Value != null && (args[1] is not IList<IPropertyQualifier> qualifiers || qualifiers.Contains(property.Qualifier)))
                        .ToDictionary(property => property.Qualifier, property => (IAssignedPropValue)Made(typeof(IAssignedPropValue), ("PropertyValue", property.Value)))));
                    return true;
                case "AddTableColumnDefinition" when this is Extensions.Model.Ownership.Table.ITableSettingsBase && args[0] is IPropertyQualifier columnQualifier:
                    // A column definition of the qualifier, the last of the table settings'.
                    var columnDefinition = Made(typeof(Extensions.Model.Ownership.Table.ITableColumnDefinition), ("PropertyQualifier", columnQualifier));
                    columnDefinition._owner = this;
                    AddTo(nameof(Extensions.Model.Ownership.Table.ITableSettingsBase.TableColumnDefinitions), columnDefinition);
                    result = columnDefinition;
                    return true;
                case "MoveTableColumnDefinition" when this is Extensions.Model.Ownership.Table.ITableSettingsBase moving && args[0] is Extensions.Model.Ownership.Table.ITableColumnDefinition moved:
                    // The column definition is put at the new position among the others.
                    var columnDefinitions = moving.TableColumnDefinitions.Where(other => other != moved).ToList();
                    columnDefinitions.Insert(Math.Min((int)args[1], columnDefinitions.Count), moved);
                    ((ModelCollection<Extensions.Model.Ownership.Table.ITableColumnDefinition>)moving.TableColumnDefinitions).Assign(columnDefinitions);
                    return true;
                case "EnsureRoleUser" or "get_TableSettingsForCurrentUser" when this is Extensions.Model.Ownership.Table.IStructureItemWithTableSettings:
                    // A user's own table settings of the item (the current user's, if no user is named), kept by the item; EnsureRoleUser
                    // makes them the first time.
                    var settingsUser = args.Length == 1 ? args[0] : CurrentUser();
                    var usersSettings = GetValue("UsersTableSettings") as List<ModelObjectProxy> ?? [];
                    result = usersSettings.FirstOrDefault(settings => settings.GetValue("User") == settingsUser);
                    if (result == null && method.Name == "EnsureRoleUser")
                    {
                        var userSettings = Made(typeof(Extensions.Model.Ownership.Table.IUserTableSettings), ("StructureItem", this), ("User", settingsUser));
                        userSettings._owner = this;
                        SetValue("UsersTableSettings", usersSettings.Append(userSettings).ToList());
                        result = userSettings;
                    }

                    return true;
                case "GetOverlappedAppointedConcept" when args[0] is IConceptAppointer or IAppointedConcept:
                    // How an appointer sees an appointed concept (disabled there or not), kept by the appointer.
                    var overlapAppointer = (ModelObjectProxy)(this is IConceptAppointer ? this : args[0]);
                    var overlapped = this is IAppointedConcept ? this : args[0];
                    var overlaps = overlapAppointer.GetValue("Overlaps") as List<IOverlappedAppointedConcept> ?? [];
                    result = overlaps.FirstOrDefault(overlap => overlap.AppointedConcept == overlapped);
                    if (result == null)
                    {
                        result = Made(typeof(IOverlappedAppointedConcept), ("ConceptAppointer", overlapAppointer), ("AppointedConcept", overlapped));
                        overlapAppointer.SetValue("Overlaps", overlaps.Append((IOverlappedAppointedConcept)result).ToList());
                    }

                    return true;
                case "AddAppointedFormula" when this is IFormulaAppointer && args.Length == 2:
                    // A formula appointed for a target (a concept property source), among the appointer's appointed formulas.
                    var appointedFormula = Made(typeof(IAppointedFormula), ("FormulaTargetQualifier", args[0]), ("Formula", args[1]), ("FormulaAppointer", this));
                    appointedFormula._owner = this;
                    AddTo(nameof(IFormulaAppointer.AppointedFormulas), appointedFormula);
                    AddTo(nameof(IFormulaAppointer.AllAppointedFormulas), appointedFormula);
                    result = appointedFormula;
                    return true;
                case "get_AllFormulas" when this is IContractPropertySource formulaSource:
                    // The formulas the owners' properties of this source are evaluated by.
                    result = new Shown<IFormula>(() => (((ModelObjectProxy)formulaSource.GetPropertyDefinition()).GetValue("ValueHolders") as List<IProperty> ?? [])
                        .Where(property => property.Qualifier == formulaSource).Select(property => property.EvaluationPropertyInfo.Formula).OfType<IFormula>().Distinct());
                    return true;
                case "AddFile" when this is IFilesOwner && args.Length == 3:
                    // A file of a document or a ticket, made of the body, name and id given, among the owner's files.
                    var file = Made(typeof(IFile), ("Body", args[0]), ("Name", args[1]), ("Id", args[2]), ("FilesOwner", this));
                    file._owner = this;
                    AddTo(nameof(Extensions.Model.Documents.IDocument.Files), file);
                    result = file;
                    return true;
                case "AddExtraLocation" when this is Extensions.Model.StandardReferences.IElement:
                    // An element's extra location, a string attribute among its extra locations.
                    var extraLocation = Made(typeof(IStringAttribute), ("Value", args[0]));
                    extraLocation._owner = this;
                    AddTo(nameof(Extensions.Model.StandardReferences.IElement.ExtraLocations), extraLocation);
                    result = extraLocation;
                    return true;
                case "get_Size" when this is IFile:
                    result = (GetValue(nameof(IFile.Body)) as byte[])?.Length ?? 0;
                    return true;
                case "ToProxy" when GetValue("Proxy") is PropertyValueProxy proxy:
                    result = proxy;
                    return true;
                case "GetSignature" when GetValue("Proxy") is PropertyValueProxy proxy:
                    result = proxy.GetSignature();
                    return true;
                case "get_Hash" when GetValue("Proxy") is PropertyValueProxy proxy:
                    result = proxy.Hash;
                    return true;
            }

            return false;
        }

        /// <summary> A property source of this contract for <paramref name="definition"/>, with the contract's view of it. </summary>
        private IPropertySource CreatePropertySource(IPropertyDefinition definition)
        {
            var source = Made(typeof(IPropertySource), ("Definition", definition), ("OwnerContract", this));
            if (this is not ITablePropertyDefinition)
            {
                AddTo(nameof(IConcept.PropertySources), source);
            }

            ((ModelObjectProxy)definition).AddTo(nameof(IPropertyDefinition.ContractsWhereThisPropertyDefinitionIsUsed), this);
            var contractSource = Made(this is IConcept ? typeof(IConceptPropertySource) : this is ITablePropertyDefinition ? typeof(ITablePropertyDefinitionColumn) : typeof(IContractPropertySource),
                ("PropertySource", source), ("Contract", this), ("Concept", this), ("TablePropertyDefinition", this), ("DisplayName", definition.Name));
            AddTo(ContractPropertySourcesMember, contractSource);
            return (IPropertySource)source;
        }

        /// <summary> Where a contract keeps its view of its property sources: a table definition its columns, a concept its concept property sources. </summary>
        private string ContractPropertySourcesMember => this is ITablePropertyDefinition ? nameof(ITablePropertyDefinition.Columns) : nameof(IConcept.ConceptPropertySources);

        private List<IContractPropertySource> ContractPropertySources()
        {
            return (GetValue(ContractPropertySourcesMember) as IEnumerable<IContractPropertySource> ?? []).ToList();
        }

        /// <summary> This contract's view of <paramref name="propertySource"/>. </summary>
        private IContractPropertySource ContractPropertySourceOf(object propertySource)
        {
            return ContractPropertySources().FirstOrDefault(contractSource => contractSource.PropertySource == propertySource);
        }

        /// <summary> A link instance at this end between <paramref name="otherEndItem"/> (at the other end) and <paramref name="thisEndItem"/> (at this one). </summary>
        private ILinkInstance CreateLinkInstance(ModelObjectProxy otherEndItem, ModelObjectProxy thisEndItem)
        {
            var end = (ILinkDefinitionEnd)this;
            var isSource = end.Definition.Source == this;
            var otherEndLink = otherEndItem.Link(end, true);
            var thisEndLink = thisEndItem.Link(end.OtherEnd, true);
            var instance = Made(typeof(ILinkInstance), ("SourceLinkableItem", isSource ? thisEndItem : otherEndItem), ("DestinationLinkableItem", isSource ? otherEndItem : thisEndItem),
                ("SourceLink", isSource ? thisEndLink : otherEndLink), ("DestinationLink", isSource ? otherEndLink : thisEndLink));
            otherEndLink.AddTo(nameof(ILink.LinkedItems), thisEndItem);
            otherEndLink.AddTo(nameof(ILink.LinkedInstances), instance);
            thisEndLink.AddTo(nameof(ILink.LinkedItems), otherEndItem);
            thisEndLink.AddTo(nameof(ILink.LinkedInstances), instance);
            return (ILinkInstance)instance;
        }

        /// <summary> Takes the link instance at this end between the two items away; a link left without items goes too. </summary>
        private ILinkInstance DeleteLinkInstance(ModelObjectProxy otherEndItem, ModelObjectProxy thisEndItem)
        {
            var end = (ILinkDefinitionEnd)this;
            var instance = ((ILink)otherEndItem.Link(end, false))?.LinkedInstances
                .FirstOrDefault(linkInstance => linkInstance.SourceLinkableItem == thisEndItem || linkInstance.DestinationLinkableItem == thisEndItem);
            foreach (var (item, linked, itemEnd) in new[] { (otherEndItem, thisEndItem, end), (thisEndItem, otherEndItem, end.OtherEnd) })
            {
                var link = item.Link(itemEnd, false);
                if (link == null)
                {
                    continue;
                }

                link.RemoveFromCollections(linked);
                link.RemoveFromCollections(instance);
                if (!((ILink)link).LinkedItems.Any())
                {
                    item.RemoveFromCollections(link);
                    ((ModelObjectProxy)itemEnd).RemoveFromCollections(link);
                }
            }

            instance?.Delete();
            return instance;
        }

        /// <summary> This item's link at <paramref name="end"/> (the items linked to it there), made on first use if <paramref name="make"/>. </summary>
        private ModelObjectProxy Link(ILinkDefinitionEnd end, bool make)
        {
            var link = (GetValue(nameof(ILinkDefinitionEnd.Links)) as IEnumerable<ILink> ?? []).FirstOrDefault(existing => existing.LinkDefinitionEnd == end) as ModelObjectProxy;
            if (link != null || !make)
            {
                return link;
            }

            link = Made(typeof(ILink), ("LinkDefinitionEnd", end), ("SourceLinkedItem", this), ("Name", end.Name));
            link._owner = this;
            AddTo(nameof(ILinkDefinitionEnd.Links), link);
            ((ModelObjectProxy)end).AddTo(nameof(ILinkDefinitionEnd.Links), link);
            return link;
        }

        /// <summary> This owner's property for <paramref name="qualifier"/> (a contract property source, or a definition for an own property). </summary>
        private IProperty Property(IPropertyQualifier qualifier)
        {
            var property = OwnerProperties().FirstOrDefault(existing => existing.Qualifier == qualifier);
            if (property != null)
            {
                return property;
            }

            var source = qualifier as IContractPropertySource;
            var definition = qualifier as IPropertyDefinition ?? source!.GetPropertyDefinition();
            var made = Made(typeof(IContractProperty),
                ("Qualifier", qualifier), ("Owner", this), ("PropertyOwner", this), ("Definition", definition), ("Contract", source?.Contract ?? OwnConcept()),
                ("ContractPropertySource", source), ("IsOwn", source == null), ("DisplayName", source?.DisplayName ?? definition.Name));
            made.SetValue("EvaluationPropertyInfo", Made(typeof(IEvaluationPropertyInfo), ("UsePropertyValue", true), ("PropertyOwner", this), ("ContractPropertySource", source), ("Property", made)));
            AddTo(nameof(IPropertyOwner.Properties), made);
            var definitionProxy = (ModelObjectProxy)definition;
            definitionProxy.SetValue("ValueHolders", (definitionProxy.GetValue("ValueHolders") as List<IProperty> ?? []).Append((IProperty)made).ToList());
            return (IProperty)made;
        }

        /// <summary> This owner realizes <paramref name="contract"/>, once. </summary>
        private void Realize(IContract contract)
        {
            if (!((IPropertyOwner)this).RealizedContracts.Contains(contract))
            {
                AddTo(nameof(IPropertyOwner.RealizedContracts), contract);
            }
        }

        /// <summary> This owner's property for each property source of its contracts, made the first time it is asked for. </summary>
        private List<IProperty> ContractProperties()
        {
            return ((IPropertyOwner)this).AllContracts.ToList()
                .SelectMany(contract => ((ModelObjectProxy)contract).ContractPropertySources()).ToList()
                .Select(source => Property(source)).ToList();
        }

        /// <summary> The properties this owner holds so far. </summary>
        private IModelCollection<IProperty> OwnerProperties()
        {
            return (IModelCollection<IProperty>)Read(nameof(IPropertyOwner.Properties), typeof(IModelCollection<IProperty>));
        }

        /// <summary> The own concept of the properties model this object belongs to: the contract of an owner's own properties. </summary>
        private IContract OwnConcept()
        {
            return PropertiesModelRegistry()?.ConceptsPackageRegistry.OwnConcept;
        }

        /// <summary> The properties model this object belongs to. </summary>
        private Extensions.Model.IPropertiesModelRegistry PropertiesModelRegistry()
        {
            for (var owner = this; owner != null; owner = owner._owner)
            {
                if (owner is Extensions.Model.IPropertiesModelRegistry registry)
                {
                    return registry;
                }
            }

            return null;
        }

        /// <summary> This owner's value of a system name property (of the name or the element display name definition): its name. </summary>
        private PropertyValueProxy NameValue(IPropertyDefinition definition)
        {
            return IsNameDefinition(definition) && GetValue("Name") is string name ? new StringPropertyValueProxy(name, null) : null;
        }

        /// <summary> Whether <paramref name="definition"/> is a system name property's (the name's or the element display name's). </summary>
        private bool IsNameDefinition(IPropertyDefinition definition)
        {
            var definitions = PropertiesModelRegistry()?.PropertyDefinitionsPackageRegistry;
            return definitions != null && (definition == definitions.NamePropDef || definition == definitions.ElementDisplayNamePropDef);
        }

        /// <summary> Gives the property of this evaluation info the value its formula computes, unless it uses its own value. </summary>
        private void EvaluateProperty()
        {
            var info = (IEvaluationPropertyInfo)this;
            var formula = info.Formula ?? info.AppointedFormula?.Formula;
            if (GetValue("Property") is ModelObjectProxy property && !info.UsePropertyValue && formula != null)
            {
                property.SetValue("Value", formula.Evaluate((IContractProperty)property) is PropertyValueProxy proxy ? Value(proxy, ((IProperty)property).Definition) : null);
            }
        }

        /// <summary>
        /// The value this formula computes for <paramref name="property"/>: its body is an expression (of System.Data's expression
        /// language) over its parameters, each an expression named by the parameter's name, and the values of the owner's
        /// other properties, each named by its definition's code ("[LENGTH] * 2").
        /// </summary>
        private PropertyValueProxy EvaluateFormula(IProperty property)
        {
            var formula = (IFormula)this;
            var table = new DataTable { Locale = CultureInfo.InvariantCulture };
            var values = new List<object>();
            foreach (var other in property.Owner.GetProperties(default).Where(other => other != property && !string.IsNullOrEmpty(other.Definition.Code)))
            {
                if (other.Value?.ToProxy() is { } valueProxy && !table.Columns.Contains(other.Definition.Code))
                {
                    var value = valueProxy.GetType().GetProperty("Value")?.GetValue(valueProxy) is var plain && plain is double or int or bool ? plain : valueProxy.AsString();
                    table.Columns.Add(other.Definition.Code, value.GetType());
                    values.Add(value);
                }
            }

            foreach (var parameter in formula.Parameters.OrderBy(parameter => parameter.Position))
            {
                table.Columns.Add(parameter.Name, typeof(object), parameter.Body);
            }

            var computed = table.Columns.Add(string.Empty, typeof(object), formula.Body);
            return ValueProxy(property.Definition.Type, table.Rows.Add(values.ToArray())[computed]);
        }

        /// <summary> A value of a property definition's <paramref name="type"/> made of <paramref name="result"/> (a number, a truth value or a text). </summary>
        public static PropertyValueProxy ValueProxy(PropertyDefinitionType type, object result)
        {
            return type switch
            {
                PropertyDefinitionType.Double or PropertyDefinitionType.Decimal => new DoublePropertyValueProxy(DoubleValueKind.Simple, Convert.ToDouble(result, CultureInfo.InvariantCulture),
                    Convert.ToDouble(result, CultureInfo.InvariantCulture), Convert.ToDouble(result, CultureInfo.InvariantCulture), 0, 0, null),
                PropertyDefinitionType.Integer or PropertyDefinitionType.IntegerHighCapacity => new IntegerPropertyValueProxy(Convert.ToInt32(result, CultureInfo.InvariantCulture), null, null),
                PropertyDefinitionType.Boolean => new BooleanPropertyValueProxy(Convert.ToBoolean(result, CultureInfo.InvariantCulture), null, null),
                _ => new StringPropertyValueProxy(Convert.ToString(result, CultureInfo.InvariantCulture), null)
            };
        }

        /// <summary>
        /// The value of <paramref name="definition"/> a value proxy stands for (StringPropertyValueProxy: an IStringPropertyValue), with
        /// the proxy's members: one a property of the definition holds if it is equal (the same hash and signature), as the engine keeps
        /// each value once, but a table's, which holds its own rows.
        /// </summary>
        private static ModelObjectProxy Value(PropertyValueProxy proxy, IPropertyDefinition definition)
        {
            var stored = proxy is TablePropertyValueProxy ? null : ((definition as ModelObjectProxy)?.GetValue("ValueHolders") as List<IProperty> ?? [])
                .Select(holder => holder.Value).OfType<ModelObjectProxy>()
                .FirstOrDefault(held => held.GetValue("Proxy") is PropertyValueProxy heldProxy && heldProxy.Hash == proxy.Hash && heldProxy.GetSignature() == proxy.GetSignature());
            if (stored != null)
            {
                return stored;
            }

            var contract = MostSpecificContract(typeof(Extensions.Model.PropertyValues.IPropertyValue), proxy.GetType().Name.Replace("Proxy", string.Empty));
            var value = Made(contract, ("Proxy", proxy), ("Definition", definition));
            foreach (var member in proxy.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                value.SetValue(member.Name, member.GetValue(proxy));
            }

            return value;
        }

        private static ModelObjectProxy Made(Type contract, params (string Member, object Value)[] values)
        {
            var made = (ModelObjectProxy)Create(contract);
            Extensions.Model.Transactions.TransactionManager.Record(() => made._deleted = true);
            foreach (var (member, value) in values)
            {
                made.SetValue(member, value);
            }

            return made;
        }

        private void AddTo(string member, object item)
        {
            var collectionType = AllProperties(_contract).First(property => property.Name == member).PropertyType;
            var add = typeof(ModelObjectProxy).GetMethod(nameof(AddItem), BindingFlags.NonPublic | BindingFlags.Static)!.MakeGenericMethod(ItemType(collectionType));
            add.Invoke(null, new[] { Read(member, collectionType), item });
        }

        private static ModelCollection<T> Collection<T>(IEnumerable<T> items)
        {
            var collection = new ModelCollection<T>(null);
            collection.Assign(items);
            return collection;
        }

        /// <summary> A collection computed from others, read anew each time (the contracts an owner realizes, a concept's property sources). </summary>
        internal sealed class Shown<T> : BaseCollectionWrappingMember<T, T>
        {
            public Shown(Func<IEnumerable<T>> items)
                : base(items, null, null, null, null)
            {
            }

            protected override T GetModelItem(T dataItem)
            {
                return dataItem;
            }
        }
    }
}
