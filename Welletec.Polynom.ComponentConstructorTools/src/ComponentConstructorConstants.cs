/*
 * String constants for the component constructor: property codes, a link code, a location prefix,
 * concept codes for 2D and 3D method locations, and the 2D and 3D viewpoint names.
 */
namespace Welletec.Polynom.ComponentConstructorTools
{
    public class ComponentConstructorConstants
    {
        public const string PropertyElementFactoryCodePropCode = "@ElementFactoryCode";

        public const string PropertyPartLibCodeCode = "@PartLibCode";

        public const string PropertyPlOldPartLibLocationPropCode = "@plOldPartLibLocation";
        public const string PropertyPlOldPartLibMethodLocationPropCode = "@plOldPartLibMethodLocation";
        /// <summary>
        /// Unlike the other property codes in this class, this value has no leading @ character.
        /// </summary>
        public const string PropertyPlOldPartLibDefaultLocationPropCode = "plOldPartLibDefaultLocation";
        public const string PropertyHandlePropCode = "@Handle";

        public const string PropertyTypePresentationPropCode = "@TypePresentationProp";
        /// <summary>
        /// The view, detalization and body property codes are opaque identifiers rather than
        /// readable names, so each must be reproduced character for character.
        /// </summary>
        public const string PropertyViewPropCode = "@B1D4_0BCB250BAC304E87";
        public const string PropertyDetalizationPropCode = "@B1D4_176A3FC790C04A01";
        public const string PropertyBodyPropCode = "@A86A9_3B123C4E6E6D49A9";

        public const string LocationMaterialStartPart = "Material:";

        public const string MaterialPartLinkCode = "MATERIALPARTLINK";

        public const string ConceptMethod2dLocationsCode = "@MethodLocations2d";
        public const string ConceptMethod3dLocationsCode = "@MethodLocations3d";

        public const string ConceptDynamicValueElementFactoryTableRowCode = "@DynamicValueElementFactoryTableRow";

        public const string Viewpoint2DName = "2D";
        public const string Viewpoint3DName = "3D";
    }
}
