// Stand-in for the catalogue engine: a date property value. Not the real engine.
using System.Globalization;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.MetaInformation.Common;

namespace Welletec.Polynom.Wrapper.Common.Extensions.Model.MetaInformation
{
    public class DateTimePropertyValueProxy : PropertyValueProxy
    {
        public DateTimePropertyValueProxy(DateTime value, bool useTime, ICommonModelRegistry commonModelRegistry, IPropertyDefinitionMetadata metadata)
            : base(PropertyDefinitionType.DateTime, commonModelRegistry, metadata)
        {
            Value = value;
            UseTime = useTime;
        }

        public DateTime Value { get; }

        /// <summary> Whether the time of day counts, not only the date. </summary>
        public bool UseTime { get; }

        public override string AsString()
        {
            return UseTime ? Value.ToString(CultureInfo.InvariantCulture) : Value.ToString("d", CultureInfo.InvariantCulture);
        }
    }
}
