// Stand-in for the catalogue engine: names the objects of a location by their code, else their name. Not the real engine.
using Welletec.Polynom.Wrapper.Common.Extensions.Model.BOSimpleProvider;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Codification;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model;

namespace Welletec.Polynom.Wrapper.Common.Extensions.Model.VirtualTreeView
{
    public class CoreObjectInfoResolver : IObjectInfoResolver
    {
        public CoreObjectInfoResolver(IPropertiesModelRegistry modelRegistry)
        {
        }

        public string GetName(IModelObject modelObject)
        {
            var code = (modelObject as ICodeableApiObject)?.Code;
            return !string.IsNullOrEmpty(code) ? code : (modelObject as IAbleToHaveName)?.Name;
        }
    }
}
