/*
 * Marker attribute that takes an OperationOptions value; its constructor keeps no state.
 */
using System;

namespace Welletec.Polynom.Wrapper.FullMdm.Attributes
{
    public class MetaOperationOptionsAttribute: Attribute
    {
        public MetaOperationOptionsAttribute(OperationOptions memberTypes)
        {

        }
    }
}
