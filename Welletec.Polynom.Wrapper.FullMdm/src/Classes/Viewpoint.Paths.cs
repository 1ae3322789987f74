/*
 * Declares path queries for the viewpoint's preview and for a file in a chosen
 * ViewpointFileFormat. Both accept an optional map from contract property sources to value data,
 * which defaults to null. Both are marked UseServerRealization, and their bodies here throw
 * NotImplementedException.
 */
using System;
using System.Collections.Generic;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
    internal partial class Viewpoint
    {
        /// <summary>
        /// Realized on the server, where the files of the viewpoint are made.
        /// </summary>
        [GenerationOptions(GenerationOptions.UseServerRealization)]
        public string GetPreviewPath(IDictionary<IContractPropertySource, IPropertyValueData> customParameterValues = null)
        {
            throw new NotImplementedException();
        }

        /// <inheritdoc cref="GetPreviewPath"/>
        [GenerationOptions(GenerationOptions.UseServerRealization)]
        public string GetSpecificFormatPath(ViewpointFileFormat fileFormat, IDictionary<IContractPropertySource, IPropertyValueData> customParameterValues = null)
        {
            // Differs from the preview path only in that the caller names the file format.
            throw new NotImplementedException();
        }
    }
}
