/*
 * Marker attribute that takes a GenerationOptions value; its constructor keeps no state.
 */
using System;

namespace Welletec.Polynom.Wrapper.FullMdm.Attributes
{
    public class GenerationOptionsAttribute : Attribute
    {
        public GenerationOptionsAttribute(GenerationOptions generationOptions)
        {

        }
    }
}
