/*
 * Defines a property-definition group: a node that holds property definitions, owns nested groups
 * and can be moved. Its factory methods each create one kind of property definition, from integer
 * and double through enum, set and table kinds, and mostly share one shape of optional arguments.
 * CreatePropDefGroup adds a child group. Because a group is itself an IPropDefGroupOwner, groups
 * nest, and a group is a valid MoveTo destination for another group, with CanMoveTo as the
 * matching check.
 */
using System.ComponentModel;

using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.PropertyDefinitions;

namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{
    [Welletec.Polynom.Wrapper.FullMdm.Attributes.GenerationOptions(Welletec.Polynom.Wrapper.FullMdm.Attributes.GenerationOptions.ShouldBeGenerated)]
    public interface IPropDefGroup : Welletec.Polynom.Wrapper.FullMdm.Interfaces.IBaseGroup, Welletec.Polynom.Wrapper.FullMdm.Interfaces.ILocateableApiObject, Welletec.Polynom.Wrapper.FullMdm.Interfaces.IAbleToHaveId, Welletec.Polynom.Wrapper.FullMdm.Interfaces.IApiObject, Welletec.Polynom.Wrapper.FullMdm.Interfaces.IApiEntity, System.ComponentModel.INotifyPropertyChanged, Welletec.Polynom.Common.Subscriptions.IPublisher, Welletec.Polynom.Common.Subscriptions.ISubscriptionMember, Welletec.Polynom.Engine.Common.Interfaces.IIdentificable, Welletec.Polynom.Wrapper.FullMdm.Interfaces.IAbleToHaveChangeableName, Welletec.Polynom.Wrapper.FullMdm.Interfaces.IAbleToHaveName, Welletec.Polynom.Wrapper.FullMdm.Interfaces.IAbleToHaveDescription, Welletec.Polynom.Wrapper.FullMdm.Interfaces.IDeleteableApiObject, Welletec.Polynom.Wrapper.FullMdm.Interfaces.IPropDefGroupOwner, Welletec.Polynom.Wrapper.FullMdm.Interfaces.IBaseGroupOwner
    {
        /// <summary>
        /// Typed IPropDefGroup, and IPropDefCatalog does not implement that interface, so for a
        /// group owned directly by a catalog this member cannot return the catalog.
        /// </summary>
        [Welletec.Polynom.Wrapper.FullMdm.Attributes.MetaMemberType(Welletec.Polynom.Wrapper.FullMdm.Attributes.MemberTypes.Role)]
        Welletec.Polynom.Wrapper.FullMdm.Interfaces.IPropDefGroup ParentGroup { get; }

        /// <summary>
        /// Elements come back as the shared IPropertyDefinition, so a caller that needs a narrower
        /// interface such as IOpticPropertyDefinition must cast.
        /// </summary>
        Welletec.Polynom.Wrapper.Common.Extensions.Model.IModelCollection<IPropertyDefinition> PropertyDefinitions { get; }

        Welletec.Polynom.Wrapper.Properties.Extensions.Model.PropertyDefinitions.IPropDefGroup WrapperPropDefGroup { get; }

        /// <summary>
        /// Same signature as IPropDefCatalog.CreatePropDefGroup, so code creating a group can
        /// target either owner; only name is required.
        /// </summary>
        Welletec.Polynom.Wrapper.FullMdm.Interfaces.IPropDefGroup CreatePropDefGroup(string name, System.Guid? id = null, Welletec.Polynom.Wrapper.FullMdm.Enums.ObjectStorageType storageType = Welletec.Polynom.Wrapper.FullMdm.Enums.ObjectStorageType.Persistent);

        /// <summary>
        /// Common shape for the typed factories: name is required, code and description default to
        /// null, id is a nullable Guid defaulting to null, and storageType defaults to
        /// ObjectStorageType.Persistent. Example: CreateIntegerPropertyDefinition("Length", "LEN")
        /// leaves description and id null and keeps storageType Persistent.
        /// </summary>
        Welletec.Polynom.Wrapper.FullMdm.Interfaces.IIntegerPropertyDefinition CreateIntegerPropertyDefinition(string name, string code = null, string description = null, System.Guid? id = null, Welletec.Polynom.Wrapper.FullMdm.Enums.ObjectStorageType storageType = Welletec.Polynom.Wrapper.FullMdm.Enums.ObjectStorageType.Persistent);

        /// <summary>
        /// Breaks the common shape: measureEntity sits third, before description. A positional call
        /// such as CreateDoublePropertyDefinition("Mass", "M", "weight in kg") does not compile,
        /// because a string is not an IMeasureEntity, so pass description by name.
        /// </summary>
        Welletec.Polynom.Wrapper.FullMdm.Interfaces.IDoublePropertyDefinition CreateDoublePropertyDefinition(string name, string code = null, Welletec.Polynom.Wrapper.FullMdm.Interfaces.IMeasureEntity measureEntity = null, string description = null, System.Guid? id = null, Welletec.Polynom.Wrapper.FullMdm.Enums.ObjectStorageType storageType = Welletec.Polynom.Wrapper.FullMdm.Enums.ObjectStorageType.Persistent);

        Welletec.Polynom.Wrapper.FullMdm.Interfaces.IStringPropertyDefinition CreateStringPropertyDefinition(string name, string code = null, string description = null, System.Guid? id = null, Welletec.Polynom.Wrapper.FullMdm.Enums.ObjectStorageType storageType = Welletec.Polynom.Wrapper.FullMdm.Enums.ObjectStorageType.Persistent);

        Welletec.Polynom.Wrapper.FullMdm.Interfaces.IBooleanPropertyDefinition CreateBooleanPropertyDefinition(string name, string code = null, string description = null, System.Guid? id = null, Welletec.Polynom.Wrapper.FullMdm.Enums.ObjectStorageType storageType = Welletec.Polynom.Wrapper.FullMdm.Enums.ObjectStorageType.Persistent);

        Welletec.Polynom.Wrapper.FullMdm.Interfaces.IColorPropertyDefinition CreateColorPropertyDefinition(string name, string code = null, string description = null, System.Guid? id = null, Welletec.Polynom.Wrapper.FullMdm.Enums.ObjectStorageType storageType = Welletec.Polynom.Wrapper.FullMdm.Enums.ObjectStorageType.Persistent);

        /// <summary>
        /// Returns the IOpticPropertyDefinition whose AssignOpticPropertyValue overloads give
        /// owners their optic values.
        /// </summary>
        Welletec.Polynom.Wrapper.FullMdm.Interfaces.IOpticPropertyDefinition CreateOpticPropertyDefinition(string name, string code = null, string description = null, System.Guid? id = null, Welletec.Polynom.Wrapper.FullMdm.Enums.ObjectStorageType storageType = Welletec.Polynom.Wrapper.FullMdm.Enums.ObjectStorageType.Persistent);

        Welletec.Polynom.Wrapper.FullMdm.Interfaces.IBinaryPropertyDefinition CreateBinaryPropertyDefinition(string name, string code = null, string description = null, System.Guid? id = null, Welletec.Polynom.Wrapper.FullMdm.Enums.ObjectStorageType storageType = Welletec.Polynom.Wrapper.FullMdm.Enums.ObjectStorageType.Persistent);

        Welletec.Polynom.Wrapper.FullMdm.Interfaces.IImagePropertyDefinition CreateImagePropertyDefinition(string name, string code = null, string description = null, System.Guid? id = null, Welletec.Polynom.Wrapper.FullMdm.Enums.ObjectStorageType storageType = Welletec.Polynom.Wrapper.FullMdm.Enums.ObjectStorageType.Persistent);

        Welletec.Polynom.Wrapper.FullMdm.Interfaces.IRtfPropertyDefinition CreateRtfPropertyDefinition(string name, string code = null, string description = null, System.Guid? id = null, Welletec.Polynom.Wrapper.FullMdm.Enums.ObjectStorageType storageType = Welletec.Polynom.Wrapper.FullMdm.Enums.ObjectStorageType.Persistent);

        Welletec.Polynom.Wrapper.FullMdm.Interfaces.IDateTimePropertyDefinition CreateDateTimePropertyDefinition(string name, string code = null, string description = null, System.Guid? id = null, Welletec.Polynom.Wrapper.FullMdm.Enums.ObjectStorageType storageType = Welletec.Polynom.Wrapper.FullMdm.Enums.ObjectStorageType.Persistent);

        /// <summary>
        /// Enum and Set definitions take an optional items sequence after description and before
        /// id; its default is null. A positional id must therefore be the fifth argument here
        /// rather than the fourth.
        /// </summary>
        Welletec.Polynom.Wrapper.FullMdm.Interfaces.IEnumPropertyDefinition CreateEnumPropertyDefinition(string name, string code = null, string description = null, System.Collections.Generic.IEnumerable<string> items = null, System.Guid? id = null, Welletec.Polynom.Wrapper.FullMdm.Enums.ObjectStorageType storageType = Welletec.Polynom.Wrapper.FullMdm.Enums.ObjectStorageType.Persistent);

        /// <summary>
        /// Same parameter order as CreateEnumPropertyDefinition, items included.
        /// </summary>
        Welletec.Polynom.Wrapper.FullMdm.Interfaces.ISetPropertyDefinition CreateSetPropertyDefinition(string name, string code = null, string description = null, System.Collections.Generic.IEnumerable<string> items = null, System.Guid? id = null, Welletec.Polynom.Wrapper.FullMdm.Enums.ObjectStorageType storageType = Welletec.Polynom.Wrapper.FullMdm.Enums.ObjectStorageType.Persistent);

        Welletec.Polynom.Wrapper.FullMdm.Interfaces.IGuidPropertyDefinition CreateGuidPropertyDefinition(string name, string code = null, string description = null, System.Guid? id = null, Welletec.Polynom.Wrapper.FullMdm.Enums.ObjectStorageType storageType = Welletec.Polynom.Wrapper.FullMdm.Enums.ObjectStorageType.Persistent);

        /// <summary>
        /// The EnumBool, EnumDouble, EnumInt and EnumString factories take no items argument,
        /// unlike CreateEnumPropertyDefinition, and follow the common shape.
        /// </summary>
        Welletec.Polynom.Wrapper.FullMdm.Interfaces.IEnumBoolPropertyDefinition CreateEnumBoolPropertyDefinition(string name, string code = null, string description = null, System.Guid? id = null, Welletec.Polynom.Wrapper.FullMdm.Enums.ObjectStorageType storageType = Welletec.Polynom.Wrapper.FullMdm.Enums.ObjectStorageType.Persistent);

        Welletec.Polynom.Wrapper.FullMdm.Interfaces.IEnumDoublePropertyDefinition CreateEnumDoublePropertyDefinition(string name, string code = null, string description = null, System.Guid? id = null, Welletec.Polynom.Wrapper.FullMdm.Enums.ObjectStorageType storageType = Welletec.Polynom.Wrapper.FullMdm.Enums.ObjectStorageType.Persistent);

        Welletec.Polynom.Wrapper.FullMdm.Interfaces.IEnumIntPropertyDefinition CreateEnumIntPropertyDefinition(string name, string code = null, string description = null, System.Guid? id = null, Welletec.Polynom.Wrapper.FullMdm.Enums.ObjectStorageType storageType = Welletec.Polynom.Wrapper.FullMdm.Enums.ObjectStorageType.Persistent);

        /// <summary>
        /// Table definitions also follow the common shape, with no extra parameters.
        /// </summary>
        Welletec.Polynom.Wrapper.FullMdm.Interfaces.ITablePropertyDefinition CreateTablePropertyDefinition(string name, string code = null, string description = null, System.Guid? id = null, Welletec.Polynom.Wrapper.FullMdm.Enums.ObjectStorageType storageType = Welletec.Polynom.Wrapper.FullMdm.Enums.ObjectStorageType.Persistent);

        Welletec.Polynom.Wrapper.FullMdm.Interfaces.IEnumStringPropertyDefinition CreateEnumStringPropertyDefinition(string name, string code = null, string description = null, System.Guid? id = null, Welletec.Polynom.Wrapper.FullMdm.Enums.ObjectStorageType storageType = Welletec.Polynom.Wrapper.FullMdm.Enums.ObjectStorageType.Persistent);

        /// <summary>
        /// The destination is an IPropDefGroupOwner, so both a catalog and another group qualify.
        /// It is tagged Unsafe and returns nothing; its counterpart CanMoveTo below is the query to
        /// run first.
        /// </summary>
        [Welletec.Polynom.Wrapper.FullMdm.Attributes.MetaOperationOptions(Welletec.Polynom.Wrapper.FullMdm.Attributes.OperationOptions.Unsafe)]
        void MoveTo(Welletec.Polynom.Wrapper.FullMdm.Interfaces.IPropDefGroupOwner destinationGroupOwner);

        /// <summary>
        /// Same destination type as MoveTo and carries no Unsafe tag; IPosition uses the same
        /// CanMoveTo/MoveTo pair for departments.
        /// </summary>
        bool CanMoveTo(Welletec.Polynom.Wrapper.FullMdm.Interfaces.IPropDefGroupOwner destinationGroupOwner);
    }
}
