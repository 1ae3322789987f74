using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Base;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Models.Base;
using System.Linq;
using ApiUserOptions = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IUserOptions;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.Security
{
    /// <summary>
    /// Класс предоставляет методы расширения для маппинга пользовательских настроек
    /// </summary>
    public static class UserOptionsMapper
    {
        /// <summary>
        /// Заполнение входной модели
        /// </summary>
        /// <param name="dest">Целевая модель</param>
        /// <param name="source">Доменный объект модуля API</param>
        public static void Map(this IUserOptions dest,
            ApiUserOptions source)
        {
            // A null source leaves dest untouched, so ToUserOptions then returns an empty
            // UserOptions instead of null.
            if (source == default)
            {
                return;
            }
            // Identity and write access are copied through the shared base mappers so they match
            // every other mapped model.
            IdentifiableObjectMapper.Map(dest, source);
            HaveWriteAccessMapper.Map(dest, source);
            dest.ViewApplicableOnly = source.ViewApplicableOnly;
            dest.ObjectsAutoSave = source.ObjectsAutoSave;
            dest.FavoritesCatalog = IdentifiableObjectMapper.ToIdentifiableObject(source.FavoritesCatalog);
            dest.AdditionalUserOptions = AdditionalUserOptionsMapper.ToAdditionalUserOptions(source.AdditionalUserOptions);
            // Each stored condition becomes an identifiable-object reference. source.StoredConditions is
            // enumerated with no null check, so it must be present.
            dest.StoredConditions = source.StoredConditions.Select(i => IdentifiableObjectMapper.ToIdentifiableObject(i)).ToList();
        }

        /// <summary>
        /// Маппинг пользовательских настроек
        /// </summary>
        /// <param name="source">Пользовательские настройки</param>
        /// <returns>Модель</returns>
        public static IUserOptions ToUserOptions(this ApiUserOptions source)
        {
            // Always returns a new instance, even when source is null.
            var result = new UserOptions();
            Map(result, source);
            return result;
        }
    }
}
