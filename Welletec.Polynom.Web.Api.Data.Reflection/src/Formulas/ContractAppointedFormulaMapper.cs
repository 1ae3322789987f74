/*
 * Maps a wrapper contract into the client IContractAppointedFormula. Identity, id, name and write
 * access are copied via shared mappers, and the contract itself is asked whether it is a system
 * object.
 */
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Base;
using IContract = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IContract;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.Formulas
{
    public static class ContractAppointedFormulaMapper
    {
        public static void Map(this IContractAppointedFormula dest, IContract? source)
        {
            if (source is null)
                return;

            IdentifiableObjectMapper.Map(dest, source);
            HaveIdMapper.Map(dest, source);
            HaveNameMapper.Map(dest, source);
            HaveWriteAccessMapper.Map(dest, source);
            dest.IsSystemObject = source.IsSystemObject();
        }

        /// <summary>
        /// Returns a new ContractAppointedFormula for any input; a null contract leaves it with its
        /// defaults.
        /// </summary>
        public static IContractAppointedFormula? ToContractAppointedFormula(this IContract? source)
        {
            var dest = new ContractAppointedFormula();
            dest.Map(source);
            return dest;
        }
    }
}
