/*
 * Marker attribute that takes a type; its constructor stores nothing from the argument.
 */
using System;

namespace Welletec.Polynom.Wrapper.FullMdm.Attributes
{
    public class DontGenerateBaseTypeAttribute: Attribute
    {
        public DontGenerateBaseTypeAttribute(Type type)
        {

        }
    }
}
