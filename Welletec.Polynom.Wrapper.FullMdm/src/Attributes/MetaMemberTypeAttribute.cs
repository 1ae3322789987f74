/*
 * Marker attribute that takes a MemberTypes value; its constructor keeps no state.
 */
using System;

namespace Welletec.Polynom.Wrapper.FullMdm.Attributes
{
    public class MetaMemberTypeAttribute : Attribute
    {
        public MetaMemberTypeAttribute(MemberTypes memberTypes)
        {

        }
    }
}
