using Welletec.Polynom.Wrapper.FullMdm.Interfaces;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
	/// <summary>
	/// Items and values of the enumeration. Adding, removing and making value data depend on the
	/// type of the values, so the subclasses do them; assigning goes through the value data.
	/// </summary>
	internal abstract partial class EnumWithDescriptionPropertyDefinition
	{
		public abstract IEnumWithDescriptionItem AddItem(object value, string description = null);

		public abstract bool RemoveItem(object value);

		public abstract IEnumWithDescriptionPropertyValueData CreateEnumWithDescriptionPropertyValueData(IEnumWithDescriptionItem value);

		public virtual IEnumWithDescriptionPropertyValue AssignEnumWithDescriptionPropertyValue(IPropertyValueOwner owner, IContract contract, IEnumWithDescriptionItem value)
		{
			return AssignEnumWithDescriptionPropertyValue(owner, contract, CreateEnumWithDescriptionPropertyValueData(value));
		}

		public virtual void AssignEnumWithDescriptionPropertyValue(IWideOperation wideOperation, IPropertyValueOwner owner, IContract contract, IEnumWithDescriptionItem value)
		{
			((WideOperation)wideOperation).Add(() => AssignEnumWithDescriptionPropertyValue(owner, contract, value));
		}

		public virtual IEnumWithDescriptionPropertyValue AssignEnumWithDescriptionPropertyValue(IPropertyValueOwner owner, IContract contract, IEnumWithDescriptionPropertyValueData data)
		{
			return (IEnumWithDescriptionPropertyValue)AssignPropertyValue(owner, contract, data);
		}
	}
}
