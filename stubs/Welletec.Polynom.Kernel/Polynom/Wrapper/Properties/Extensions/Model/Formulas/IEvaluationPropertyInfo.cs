// Stand-in for the catalogue engine: IEvaluationPropertyInfo, the evaluation property info contract of the property model (Formulas). Not the real engine.
using Welletec.Polynom.Wrapper.Common.Extensions.Model;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Formulas
{
    public interface IEvaluationPropertyInfo
    {
        void Evaluate(ICheckProtectionCallback checkProtectionCallback);
    }
}
