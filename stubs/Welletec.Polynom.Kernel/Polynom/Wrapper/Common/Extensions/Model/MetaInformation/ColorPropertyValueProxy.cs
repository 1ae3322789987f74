// Stand-in for the catalogue engine: a colour property value. Not the real engine.
using System.Drawing;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.MetaInformation.Common;

namespace Welletec.Polynom.Wrapper.Common.Extensions.Model.MetaInformation
{
    public class ColorPropertyValueProxy : PropertyValueProxy
    {
        public ColorPropertyValueProxy(Color color, ICommonModelRegistry commonModelRegistry, IPropertyDefinitionMetadata metadata)
            : base(PropertyDefinitionType.Color, commonModelRegistry, metadata)
        {
            Color = color;
        }

        public Color Color { get; }

        public override string AsString()
        {
            return Color.ToArgb().ToString("X8");
        }
    }
}
