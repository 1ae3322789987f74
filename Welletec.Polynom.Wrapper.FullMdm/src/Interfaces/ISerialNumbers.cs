using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using PropertiesModelSerialNumbersPackage = Welletec.Polynom.Wrapper.Properties.Extensions.Model.SerialNumbersPackage;


namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{
    /// <summary>
    /// It provides object locator for navigation through object types
    /// </summary>
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    public interface ISerialNumbers : IApiObject
    {
        /// <summary>
        /// Group number
        /// </summary>
        [MetaMemberType(MemberTypes.Attribute)]
        int GroupNumber { get; set; }


        /// <summary>
        /// Category number
        /// </summary>
        [MetaMemberType(MemberTypes.Attribute)]
        int CatalogNumber { get; set; }

        /// <summary>
        /// Reference number
        /// </summary>
        [MetaMemberType(MemberTypes.Attribute)]
        int ReferenceNumber { get; set; }

        /// <summary>
        /// Repository number
        /// </summary>
        [MetaMemberType(MemberTypes.Attribute)]
        int VaultNumber { get; set; }

        /// <summary>
        /// Represents the wrapper of serial numbers
        /// </summary>
        PropertiesModelSerialNumbersPackage.ISerialNumbers WrapperSerialNumbers { get; }
    }
}
