// Stand-in for the catalogue engine: an optical property value (how a surface reflects light). Not the real engine.
using System.Globalization;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.MetaInformation.Common;

namespace Welletec.Polynom.Wrapper.Common.Extensions.Model.MetaInformation
{
    public class OpticalPropertyValueProxy : PropertyValueProxy
    {
        public OpticalPropertyValueProxy(double ambient, double diffuse, double transparency, double specularity, double shininess,
            double emission, ICommonModelRegistry commonModelRegistry, IPropertyDefinitionMetadata metadata)
            : base(PropertyDefinitionType.Optic, commonModelRegistry, metadata)
        {
            Ambient = ambient;
            Diffuse = diffuse;
            Transparency = transparency;
            Specularity = specularity;
            Shininess = shininess;
            Emission = emission;
        }

        public double Ambient { get; }

        public double Diffuse { get; }

        public double Transparency { get; }

        public double Specularity { get; }

        public double Shininess { get; }

        public double Emission { get; }

        public override string AsString()
        {
            return string.Join(";", new[] { Ambient, Diffuse, Transparency, Specularity, Shininess, Emission }.Select(v => v.ToString(CultureInfo.InvariantCulture)));
        }
    }
}
