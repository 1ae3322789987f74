using System;
using System.Collections.Generic;

using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Engine.Common.Interfaces;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;

namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{
    /// <summary>
    /// Структурная единица объекта-справочника, объединяющая в себе множество дочерних объектов,
    /// среди которых могут быть как структурные единицы, так и элементы справочников обоих типов.  
    /// </summary>
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    public interface IBaseGroup : ILocateableApiObject, IAbleToHaveId, IApiObject, IApiEntity, ISubscriptionMember, IPublisher, IIdentificable,
        IAbleToHaveChangeableName, IAbleToHaveName, IAbleToHaveDescription
    {
        /// <summary>
        /// Функция получения коллекции дочерних объектов справочника.
        /// </summary>
        Func<IModelCollection<IModelObject>> WrapperItems { get; }

        /// <summary>
        /// Родительская базовая группа.<br/>
        /// </summary>
        [MetaMemberType(MemberTypes.Role)]
        IBaseGroup BaseParentGroup { get; }

        /// <summary>
        /// Обертка над объектом-приложением.
        /// </summary>
        Welletec.Polynom.Wrapper.Common.Extensions.Model.Catalogization.IBaseGroup WrapperBaseGroup { get; }

        /// <summary>
        /// Получить иерархию объектов (путь), в котором находится объект.
        /// </summary>
        IReadOnlyList<IApiObject> GetPath();

        /// <summary>
        /// Получить асинхронную операцию для создания таблицы объектов.
        /// </summary>
        /// <returns>Возвращается IAsyncOperation.</returns>
        IAsyncOperation<ITable> CreateTableAsync();
    }
}
