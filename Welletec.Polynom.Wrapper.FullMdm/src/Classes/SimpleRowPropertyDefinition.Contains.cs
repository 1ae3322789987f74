namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
    internal abstract partial class SimpleRowPropertyDefinition
    {
        /// <summary>
        /// Whether the row of the definition holds the value; the wrapped definition is asked.
        /// </summary>
        public bool Contains(string value)
        {
            return WrapperSimpleRowPropertyDefinition.Contains(value);
        }
    }
}
