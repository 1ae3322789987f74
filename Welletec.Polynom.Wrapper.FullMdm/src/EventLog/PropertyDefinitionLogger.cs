/*
 * Runs caller-supplied changes to property definitions and writes an event-log record for each one
 * through a shared EventLogger. The changes covered are creating a definition, editing one of its
 * properties, deleting it, changing its type, moving it between groups, adding, removing or
 * renaming row and enum items, and changing the measure of a double property. Most methods share
 * one shape: read the names and values they need before the delegate runs, invoke the delegate,
 * then add an info record tagged with the definition's ObjectId and TypeId. If the delegate fails,
 * they add an error record that also carries the exception message, then rethrow. The only state
 * is the logger, so the methods can be called in any order; LogChangingMeasureEntity also writes a
 * record before its action runs.
 */
using System;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.MetaInformation.Common;
using Welletec.Polynom.Wrapper.EventLogRecords.Extensions.Model;
using Welletec.Polynom.Wrapper.Measurements.Extensions.Model;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.NumericProperties.DoubleProperties;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.RowProperties;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.RowProperties.SimpleRow;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.RowProperties.WithDescription.Bool;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.RowProperties.WithDescription.Double;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.RowProperties.WithDescription.Int;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.RowProperties.WithDescription.String;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.PropertyDefinitions;

namespace Welletec.Polynom.Wrapper.FullMdm.EventLog
{
    /// <summary>
    /// Does no editing of its own. Every change is done by the delegate the caller passes in, and
    /// this class only decides which EventKind to record and with which string arguments.
    /// </summary>
    public class PropertyDefinitionLogger
	{
        /// <summary>
        /// Shared sink for every record. It is never reassigned after construction, and it is not
        /// null-checked, so a null logger fails at the first record.
        /// </summary>
        private readonly EventLogger _logger;
        public PropertyDefinitionLogger(EventLogger logger)
        {
            _logger = logger;
        }
        /// <summary>
        /// Unlike the other methods, there is no definition to read beforehand, so the name and ids
        /// for the info record come from the object the factory returns. The same object is handed
        /// back to the caller.
        /// </summary>
        public IPropertyDefinition LogCreating(Func<PropertyDefinitionType, IPropertyDefinition> creatingFunc, PropertyDefinitionType type)
        {
            try
            {
                // If the factory throws, no definition exists, which is why the error record below
                // carries only the type and the message.
                var propertyDefinition = creatingFunc(type);
                // This record is inside the try, so if it throws, the catch also writes a creation
                // error record and rethrows, even though the definition was already created.
                _logger.AddEventRecord(EventKind.PropertyDefinitionTypeCreating_Info, new[] { propertyDefinition.Name, type.ToString() },
                    propertyDefinition.ObjectId, propertyDefinition.TypeId);
                return propertyDefinition;
            }
            catch (Exception e)
            {
                // Called without ObjectId and TypeId, unlike every other error record in this
                // class, because there is no object to take them from.
                _logger.AddErrorRecord(EventKind.PropertyDefinitionTypeCreating_Error,
                    new[] { type.ToString(), e.Message });
                // A bare throw rethrows the original exception with its stack trace, so logging
                // never hides a failure from the caller.
                throw;
            }
        }

        /// <summary>
        /// Generic over the edited value's type. The old and new values go to the action unchanged
        /// and are turned into strings only for the record.
        /// </summary>
        public void LogPropertyEditing<T>(
            Action<IPropertyDefinition, T, T> propertyEditingAction,
            IPropertyDefinition propertyDefinition,
            string displayPropertyName,
            T oldValue,
            T newValue)
        {
            // The name is read before the action runs, so the record shows the name the definition
            // had before the edit, even if the action changes Name.
            var name = propertyDefinition.Name;
            try
            {
                propertyEditingAction(propertyDefinition, oldValue, newValue);
                // The argument order is display name, definition name, old, new. For example, with
                // display name "Precision", name "Depth" and values 2 and 3, the array is
                // {"Precision", "Depth", "2", "3"}. A null old or new value becomes a null element
                // through ?., not the text "null".
                _logger.AddEventRecord(EventKind.PropertyDefinitionSetProperty_Info,
                    new[] { displayPropertyName, name, oldValue?.ToString(), newValue?.ToString() },
                    propertyDefinition.ObjectId, propertyDefinition.TypeId);
            }
            catch (Exception e)
            {
                // Uses the same four arguments plus e.Message as a fifth, so the error entry can
                // be matched to the info entry it replaces.
                _logger.AddErrorRecord(EventKind.PropertyDefinitionSetProperty_Error,
                    new[] { displayPropertyName, name, oldValue?.ToString(), newValue?.ToString(), e.Message },
                    propertyDefinition.ObjectId, propertyDefinition.TypeId);
                throw;
            }
        }

        /// <summary>
        /// Same flow as LogPropertyEditing, but oldValue and newValue only reach the action and
        /// never appear in either record. Only the display name and definition name are written.
        /// </summary>
        public void LogPropertyEditingWithoutValues<T>(
            Action<IPropertyDefinition, T, T> propertyEditingAction,
            IPropertyDefinition propertyDefinition,
            string displayPropertyName,
            T oldValue,
            T newValue)
        {
            var name = propertyDefinition.Name;
            try
            {
                propertyEditingAction(propertyDefinition, oldValue, newValue);
                // Uses its own EventKind pair, so these entries expect two arguments (three on
                // error) rather than four.
                _logger.AddEventRecord(EventKind.PropertyDefinitionSetPropertyWithoutValues_Info,
                    new[] { displayPropertyName, name },
                    propertyDefinition.ObjectId, propertyDefinition.TypeId);
            }
            catch (Exception e)
            {
                _logger.AddErrorRecord(EventKind.PropertyDefinitionSetPropertyWithoutValues_Error,
                    new[] { displayPropertyName, name, e.Message },
                    propertyDefinition.ObjectId, propertyDefinition.TypeId);
                throw;
            }
        }

        /// <summary>
        /// The action takes no arguments, so whatever it deletes is captured by the caller's
        /// closure. propertyDefinition is only used as the source of the name and ids for the
        /// records.
        /// </summary>
        public void LogDeleting(Action deletingAction, IPropertyDefinition propertyDefinition)
        {
            // The name is read before deletion. ObjectId and TypeId are read afterwards from the
            // same reference, so they must still be readable once the action has run.
            var name = propertyDefinition.Name;
            try
            {
                deletingAction();
                _logger.AddEventRecord(EventKind.PropertyDefinitionDelete_Info,
                    new[] { name },
                    propertyDefinition.ObjectId, propertyDefinition.TypeId);
            }
            catch (Exception e)
            {
                _logger.AddErrorRecord(EventKind.PropertyDefinitionDelete_Error,
                    new[] { name, e.Message },
                    propertyDefinition.ObjectId, propertyDefinition.TypeId);
                throw;
            }
        }

        /// <summary>
        /// The type change can produce a different definition object, which is returned. On success
        /// the record uses the new object's ids; on failure it uses the original's, because no new
        /// object exists.
        /// </summary>
        public IPropertyDefinition LogTypeChanging(
            Func<IPropertyDefinition, PropertyDefinitionType, IPropertyDefinition> typeChangingFunc,
            IPropertyDefinition propertyDefinition,
            PropertyDefinitionType newType)
        {
            // Both name and old type are captured before the change, so the record shows the state
            // before conversion even if the original object is modified by it.
            var propDefinitionName = propertyDefinition.Name;
            // A null Meta throws here, before the try, so no error record is written for that
            // case.
            var oldType = propertyDefinition.Meta.PropertyDefinitionType;
            try
            {
                var newPropDefinition = typeChangingFunc(propertyDefinition, newType);

                _logger.AddEventRecord(EventKind.PropertyDefinitionSetType_Info,
                    new[] { propDefinitionName, oldType.ToString(), newType.ToString() },
                    newPropDefinition.ObjectId, newPropDefinition.TypeId);
                return newPropDefinition;
            }
            catch (Exception e)
            {
                _logger.AddErrorRecord(EventKind.PropertyDefinitionSetType_Error,
                    new[] { propDefinitionName, oldType.ToString(), newType.ToString(), e.Message },
                    propertyDefinition.ObjectId, propertyDefinition.TypeId);
                throw;
            }
        }

        /// <summary>
        /// The delegate receives the definition and both groups. The record stores the three names
        /// in the order definition, old group, new group.
        /// </summary>
        public void LogMoving(
            Action<IPropertyDefinition, IPropDefGroup, IPropDefGroup> movingAction,
            IPropertyDefinition propertyDefinition,
            IPropDefGroup oldOwner,
            IPropDefGroup newOwner)
        {
            var propDefinitionName = propertyDefinition.Name;
            // The owner names are read before the move and outside the try. A null oldOwner or
            // newOwner therefore throws before the action runs, and nothing is logged.
            var oldOwnerName = oldOwner.Name;
            var newOwnerName = newOwner.Name;
            try
            {
                // If the move fails, the error record still has the pre-move names, because they
                // were read above and not after the failure.
                movingAction(propertyDefinition, oldOwner, newOwner);

                _logger.AddEventRecord(EventKind.PropertyDefinitionSetPropDefGroup_Info,
                                        new[] { propDefinitionName, oldOwnerName, newOwnerName },
                                        propertyDefinition.ObjectId, propertyDefinition.TypeId);
            }
            catch (Exception e)
            {
                _logger.AddErrorRecord(EventKind.PropertyDefinitionSetPropDefGroup_Error,
                                        new[] { propDefinitionName, oldOwnerName, newOwnerName, e.Message },
                                        propertyDefinition.ObjectId, propertyDefinition.TypeId);
                throw;
            }
        }

        /// <summary>
        /// Returns the item the delegate creates. The record logs newItemName as passed in, not a
        /// value read back from the returned item.
        /// </summary>
        public IRowPropertyDefinitionItem LogAddingRowItem(Func<ISimpleRowPropertyDefinition, string, IRowPropertyDefinitionItem> addingFunc,
            ISimpleRowPropertyDefinition propertyDefinition,
            string newItemName)
        {
            var propertyDefinitionName = propertyDefinition.Name;
            try
            {
                var newItem = addingFunc(propertyDefinition, newItemName);

                // The argument order is definition name, then item name. The error record appends
                // e.Message as a third argument.
                _logger.AddEventRecord(EventKind.PropertyDefinitionAddItem_Info,
                                        new[] { propertyDefinitionName, newItemName },
                                        propertyDefinition.ObjectId, propertyDefinition.TypeId);
                return newItem;
            }
            catch (Exception e)
            {
                _logger.AddErrorRecord(EventKind.PropertyDefinitionAddItem_Error,
                                        new[] { propertyDefinitionName, newItemName, e.Message },
                                        propertyDefinition.ObjectId, propertyDefinition.TypeId);
                throw;
            }
        }

        /// <summary>
        /// The item's Value is read before removal, because that Value is what the record uses to
        /// identify the removed row.
        /// </summary>
        public void LogRemovingRowItem(Action<ISimpleRowPropertyDefinition, ISimpleRowPropertyDefinitionItem> removingAction,
            ISimpleRowPropertyDefinition propertyDefinition,
            ISimpleRowPropertyDefinitionItem itemToRemove)
        {
            var propertyDefinitionName = propertyDefinition.Name;
            // Read before the try, so a null itemToRemove throws without any record being written.
            var removingItemName = itemToRemove.Value;
            try
            {
                removingAction(propertyDefinition, itemToRemove);

                _logger.AddEventRecord(EventKind.PropertyDefinitionDeleteItem_Info,
                                        new[] { propertyDefinitionName, removingItemName },
                                        propertyDefinition.ObjectId, propertyDefinition.TypeId);
            }
            catch (Exception e)
            {
                _logger.AddErrorRecord(EventKind.PropertyDefinitionDeleteItem_Error,
                                        new[] { propertyDefinitionName, removingItemName, e.Message },
                                        propertyDefinition.ObjectId, propertyDefinition.TypeId);
                throw;
            }
        }

        /// <summary>
        /// Enum items are a value plus a description. The bool, double, int and string variants
        /// below use the same EventKind pair and differ only in how the value is turned into text.
        /// </summary>
        public IEnumBoolItem LogAddingEnumBoolItem(Func<IEnumBoolPropertyDefinition, bool, string, IEnumBoolItem> addingFunc,
            IEnumBoolPropertyDefinition propertyDefinition,
            bool value,
            string description)
        {
            var propertyDefinitionName = propertyDefinition.Name;
            try
            {
                var newItem = addingFunc(propertyDefinition, value, description);

                // bool.ToString() gives "True" or "False". A null description is stored as a null
                // element.
                _logger.AddEventRecord(EventKind.PropertyDefinitionAddItemEnum_Info,
                                        new[] { propertyDefinitionName, value.ToString(), description },
                                        propertyDefinition.ObjectId, propertyDefinition.TypeId);
                return newItem;
            }
            catch (Exception e)
            {
                _logger.AddErrorRecord(EventKind.PropertyDefinitionAddItemEnum_Error,
                                        new[] { propertyDefinitionName, value.ToString(), description, e.Message },
                                        propertyDefinition.ObjectId, propertyDefinition.TypeId);
                throw;
            }
        }

        /// <summary>
        /// Value and Description are both captured before the action, so the record can still
        /// describe the item after it is gone.
        /// </summary>
        public void LogRemovingEnumBoolItem(Action<IEnumBoolPropertyDefinition, IEnumBoolItem> removingAction,
            IEnumBoolPropertyDefinition propertyDefinition,
            IEnumBoolItem itemToRemove)
        {
            var propertyDefinitionName = propertyDefinition.Name;
            var removingItemValue = itemToRemove.Value;
            var removingItemDescription = itemToRemove.Description;
            try
            {
                removingAction(propertyDefinition, itemToRemove);

                _logger.AddEventRecord(EventKind.PropertyDefinitionDeleteItemEnum_Info,
                                        new[] { propertyDefinitionName, removingItemValue.ToString(), removingItemDescription },
                                        propertyDefinition.ObjectId, propertyDefinition.TypeId);
            }
            catch (Exception e)
            {
                _logger.AddErrorRecord(EventKind.PropertyDefinitionDeleteItemEnum_Error,
                                        new[] { propertyDefinitionName, removingItemValue.ToString(), removingItemDescription, e.Message },
                                        propertyDefinition.ObjectId, propertyDefinition.TypeId);
                throw;
            }
        }

        /// <summary>
        /// Same shape as the bool variant, for double-valued enum items.
        /// </summary>
        public IEnumDoubleItem LogAddingEnumDoubleItem(Func<IEnumDoublePropertyDefinition, double, string, IEnumDoubleItem> addingFunc,
            IEnumDoublePropertyDefinition propertyDefinition,
            double value,
            string description)
        {
            var propertyDefinitionName = propertyDefinition.Name;
            try
            {
                var newItem = addingFunc(propertyDefinition, value, description);

                // InvariantCulture keeps the decimal point stable across machine cultures. For
                // example, 0.5 is written "0.5" rather than "0,5", so the log text does not depend
                // on the machine that wrote it.
                _logger.AddEventRecord(EventKind.PropertyDefinitionAddItemEnum_Info,
                                        new[] { propertyDefinitionName, value.ToString(System.Globalization.CultureInfo.InvariantCulture), description },
                                        propertyDefinition.ObjectId, propertyDefinition.TypeId);
                return newItem;
            }
            catch (Exception e)
            {
                _logger.AddErrorRecord(EventKind.PropertyDefinitionAddItemEnum_Error,
                                        new[] { propertyDefinitionName, value.ToString(System.Globalization.CultureInfo.InvariantCulture), description, e.Message },
                                        propertyDefinition.ObjectId, propertyDefinition.TypeId);
                throw;
            }
        }

        /// <summary>
        /// The removal counterpart of LogAddingEnumDoubleItem. It uses the same invariant
        /// formatting, so added and removed values for the same item render identically.
        /// </summary>
        public void LogRemovingEnumDoubleItem(Action<IEnumDoublePropertyDefinition, IEnumDoubleItem> removingAction,
            IEnumDoublePropertyDefinition propertyDefinition,
            IEnumDoubleItem itemToRemove)
        {
            var propertyDefinitionName = propertyDefinition.Name;
            // Captured before removal. It is formatted in the info or error record only after the
            // action has run or failed.
            var removingItemValue = itemToRemove.Value;
            var removingItemDescription = itemToRemove.Description;
            try
            {
                removingAction(propertyDefinition, itemToRemove);

                _logger.AddEventRecord(EventKind.PropertyDefinitionDeleteItemEnum_Info,
                                        new[] { propertyDefinitionName, removingItemValue.ToString(System.Globalization.CultureInfo.InvariantCulture), removingItemDescription },
                                        propertyDefinition.ObjectId, propertyDefinition.TypeId);
            }
            catch (Exception e)
            {
                _logger.AddErrorRecord(EventKind.PropertyDefinitionDeleteItemEnum_Error,
                                        new[] { propertyDefinitionName, removingItemValue.ToString(System.Globalization.CultureInfo.InvariantCulture), removingItemDescription, e.Message },
                                        propertyDefinition.ObjectId, propertyDefinition.TypeId);
                throw;
            }
        }
        /// <summary>
        /// The int value is formatted with plain ToString(), unlike the double variant, which pins
        /// InvariantCulture.
        /// </summary>
        public IEnumIntItem LogAddingEnumIntItem(Func<IEnumIntPropertyDefinition, int, string, IEnumIntItem> addingFunc,
            IEnumIntPropertyDefinition propertyDefinition,
            int value,
            string description)
        {
            var propertyDefinitionName = propertyDefinition.Name;
            try
            {
                var newItem = addingFunc(propertyDefinition, value, description);

                _logger.AddEventRecord(EventKind.PropertyDefinitionAddItemEnum_Info,
                    new[] { propertyDefinitionName, value.ToString(), description },
                    propertyDefinition.ObjectId, propertyDefinition.TypeId);
                return newItem;
            }
            catch (Exception e)
            {
                _logger.AddErrorRecord(EventKind.PropertyDefinitionAddItemEnum_Error,
                    new[] { propertyDefinitionName, value.ToString(), description, e.Message },
                    propertyDefinition.ObjectId, propertyDefinition.TypeId);
                throw;
            }
        }

        /// <summary>
        /// Mirrors the int add method. Value and Description are read first, then the action runs,
        /// then the matching delete-enum record is added.
        /// </summary>
        public void LogRemovingEnumIntItem(Action<IEnumIntPropertyDefinition, IEnumIntItem> removingAction,
            IEnumIntPropertyDefinition propertyDefinition,
            IEnumIntItem itemToRemove)
        {
            var propertyDefinitionName = propertyDefinition.Name;
            var removingItemValue = itemToRemove.Value;
            var removingItemDescription = itemToRemove.Description;
            try
            {
                removingAction(propertyDefinition, itemToRemove);

                _logger.AddEventRecord(EventKind.PropertyDefinitionDeleteItemEnum_Info,
                    new[] { propertyDefinitionName, removingItemValue.ToString(), removingItemDescription },
                    propertyDefinition.ObjectId, propertyDefinition.TypeId);
            }
            catch (Exception e)
            {
                _logger.AddErrorRecord(EventKind.PropertyDefinitionDeleteItemEnum_Error,
                    new[] { propertyDefinitionName, removingItemValue.ToString(), removingItemDescription, e.Message },
                    propertyDefinition.ObjectId, propertyDefinition.TypeId);
                throw;
            }
        }

        /// <summary>
        /// The value is already a string, so it goes into the argument array as-is. Null value or
        /// description entries stay null.
        /// </summary>
        public IEnumStringItem LogAddingEnumStringItem(Func<IEnumStringPropertyDefinition, string, string, IEnumStringItem> addingFunc,
            IEnumStringPropertyDefinition propertyDefinition,
            string value,
            string description)
        {
            var propertyDefinitionName = propertyDefinition.Name;
            try
            {
                var newItem = addingFunc(propertyDefinition, value, description);

                _logger.AddEventRecord(EventKind.PropertyDefinitionAddItemEnum_Info,
                    new[] { propertyDefinitionName, value, description },
                    propertyDefinition.ObjectId, propertyDefinition.TypeId);
                return newItem;
            }
            catch (Exception e)
            {
                _logger.AddErrorRecord(EventKind.PropertyDefinitionAddItemEnum_Error,
                    new[] { propertyDefinitionName, value, description, e.Message },
                    propertyDefinition.ObjectId, propertyDefinition.TypeId);
                throw;
            }
        }

        /// <summary>
        /// Both captured strings are used directly in the records, without conversion.
        /// </summary>
        public void LogRemovingEnumStringItem(Action<IEnumStringPropertyDefinition, IEnumStringItem> removingAction,
            IEnumStringPropertyDefinition propertyDefinition,
            IEnumStringItem itemToRemove)
        {
            var propertyDefinitionName = propertyDefinition.Name;
            var removingItemValue = itemToRemove.Value;
            var removingItemDescription = itemToRemove.Description;
            try
            {
                removingAction(propertyDefinition, itemToRemove);

                _logger.AddEventRecord(EventKind.PropertyDefinitionDeleteItemEnum_Info,
                    new[] { propertyDefinitionName, removingItemValue, removingItemDescription },
                    propertyDefinition.ObjectId, propertyDefinition.TypeId);
            }
            catch (Exception e)
            {
                _logger.AddErrorRecord(EventKind.PropertyDefinitionDeleteItemEnum_Error,
                    new[] { propertyDefinitionName, removingItemValue, removingItemDescription, e.Message },
                    propertyDefinition.ObjectId, propertyDefinition.TypeId);
                throw;
            }
        }

        /// <summary>
        /// Renames a row item. The parameter named itemToRemove is the item whose Value changes.
        /// </summary>
        public void LogRenamingRowItem(Action<ISimpleRowPropertyDefinition, ISimpleRowPropertyDefinitionItem, string> renamingAction,
            ISimpleRowPropertyDefinition propertyDefinition,
            ISimpleRowPropertyDefinitionItem itemToRemove,
            string newItemName)
        {
            var propertyDefinitionName = propertyDefinition.Name;
            // Read before the action runs, so the record pairs the item's old Value with
            // newItemName. Reading it afterwards would give the new name twice.
            var removingItemName = itemToRemove.Value;
            try
            {
                renamingAction(propertyDefinition, itemToRemove, newItemName);

                // The argument order is definition name, old item value, new item value.
                _logger.AddEventRecord(EventKind.PropertyDefinitionEditItem_Info,
                                        new[] { propertyDefinitionName, removingItemName, newItemName },
                                        propertyDefinition.ObjectId, propertyDefinition.TypeId);
            }
            catch (Exception e)
            {
                _logger.AddErrorRecord(EventKind.PropertyDefinitionEditItem_Error,
                                        new[] { propertyDefinitionName, removingItemName, newItemName, e.Message },
                                        propertyDefinition.ObjectId, propertyDefinition.TypeId);
                throw;
            }
        }

        /// <summary>
        /// Логгирование изменения меры для свойства
        /// </summary>
        /// <param name="changingAction">Действие по изменению меры</param>
        /// <param name="doublePropertyDefinition">Определение свойства типа Double</param>
        /// <param name="measureEntity">Мера, по которой производится изменение</param>
        /// <param name="oldMeasureEntity">Предыдущая мера у свойства</param>
        /// <param name="measureUnit">Единица измерения</param>
        public void LogChangingMeasureEntity(Action<IDoublePropertyDefinition, IMeasureEntity, IMeasureUnit> changingAction,
            IDoublePropertyDefinition doublePropertyDefinition,
            IMeasureEntity measureEntity,
            IMeasureEntity oldMeasureEntity,
            IMeasureUnit measureUnit)
        {
            // All four names are dereferenced before anything is logged, so a null argument throws
            // without any record.
            var propertyName = doublePropertyDefinition.Name;
            var measureEntityName = measureEntity.Name;
            var oldMeasureEntityName = oldMeasureEntity.Name;
            var measureUnitName = measureUnit.Name;
            // This record is written before the try, so it appears whether or not the change
            // succeeds. On success the log holds Info then InfoExpanded; on failure, Info then
            // Error.
            _logger.AddEventRecord(EventKind.PropertyDefinitionDblSetMeasureEntity_Info,
                new[] { propertyName,  measureEntityName, oldMeasureEntityName, measureUnitName },
                doublePropertyDefinition.ObjectId, doublePropertyDefinition.TypeId);
            try
            {
                changingAction(doublePropertyDefinition, measureEntity, measureUnit);
                // Carries the same four arguments as the pre-action record, and marks that the
                // change actually completed.
                _logger.AddEventRecord(EventKind.PropertyDefinitionDblSetMeasureEntity_InfoExpanded,
                    new[] { propertyName, measureEntityName, oldMeasureEntityName, measureUnitName },
                    doublePropertyDefinition.ObjectId, doublePropertyDefinition.TypeId);
            }
            catch (Exception e)
            {
                // Appends e.Message as a fifth argument after the same four names, then rethrows
                // the original exception.
                _logger.AddErrorRecord(EventKind.PropertyDefinitionDblSetMeasureEntity_Error,
                    new[] { propertyName, measureEntityName, oldMeasureEntityName, measureUnitName, e.Message },
                    doublePropertyDefinition.ObjectId, doublePropertyDefinition.TypeId);
                    throw;
            }
        }
	}
}
