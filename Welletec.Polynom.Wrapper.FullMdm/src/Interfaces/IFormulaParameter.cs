namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{
    using Welletec.Polynom.Wrapper.FullMdm.Attributes;
    using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Formulas;

    ///<summary>
    ///Параметр формулы.
    ///</summary>
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    public partial interface IFormulaParameter : IAbleToHaveChangeableName, IDeleteableApiObject, IAbleToHaveId
    {
        /// <summary>
        /// Тело параметра.
        /// </summary>
        [MetaMemberType(Attributes.MemberTypes.Attribute)]
        string Body
        {
            // The parameter body is an editable string attribute, separate from the formula's own
            // Body. Changing it does not alter the owning formula's text through this interface.
            get;
            set;
        }

        /// <summary>
        /// Позиция параметра в формуле.
        /// </summary>
        [MetaMemberType(Attributes.MemberTypes.DerivedAttribute)]
        int Position
        {
            // Position is tagged as a derived attribute but still exposes a setter. Code
            // generation may treat it as computed, so an assigned value is not guaranteed to
            // persist. Nothing here bounds the value to the size of the formula's Parameters
            // collection.
            get;
            set;
        }

        /// <summary>
        /// Формула, в которой используется параметр.
        /// </summary>
        [MetaMemberType(Attributes.MemberTypes.Role)]
        IFormula Formula { get; }

        /// <summary>
        /// Обертка параметра формулы.
        /// </summary>
        new Welletec.Polynom.Wrapper.Properties.Extensions.Model.Formulas.IFormulaParameter WrapperFormulaParameter { get; }
    }
}
