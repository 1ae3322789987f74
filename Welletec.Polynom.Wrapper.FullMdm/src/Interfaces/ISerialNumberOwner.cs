using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using WrapperSerialNumbersPackage = Welletec.Polynom.Wrapper.Properties.Extensions.Model.SerialNumbersPackage;


namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{
    /// <summary>
    /// Object owning a serial number for locator
    /// </summary>
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    public interface ISerialNumberOwner : IApiObject
    {
        /// <summary>
        /// Sequential numbers
        /// </summary>
        [MetaMemberType(MemberTypes.Role)]
        ISerialNumbers SerialNumbers { get; }

        /// <summary>
        /// Represents a wrapper of owner serial numbers
        /// </summary>
        WrapperSerialNumbersPackage.ISerialNumberOwner WrapperSerialNumberOwner { get; }

        /// <summary>
        /// Set serial numbers directly in wrapper-cache (and can be treated as read-only after the call)
        /// </summary>
        /// <param name="vaultNumber">Vault number</param>
        /// <param name="referenceNumber">Reference number</param>
        /// <param name="catalogNumber">Catalog number</param>
        /// <param name="groupNumber">Group number</param>
        void DirectSetSerialNumbers(int vaultNumber, int referenceNumber, int catalogNumber, int groupNumber);
    }
}
