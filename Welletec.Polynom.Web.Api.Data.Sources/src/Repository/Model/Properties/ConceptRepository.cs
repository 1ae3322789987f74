using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Welletec.Polynom.Api;
using Welletec.Polynom.Web.Api.Data.Interfaces.Enums;
using Welletec.Polynom.Web.Api.Data.Interfaces.Models.Base;
using Welletec.Polynom.Web.Api.Data.Interfaces.Models.Properties;
using Welletec.Polynom.Web.Api.Data.Interfaces.Repository;
using Welletec.Polynom.Web.Api.Data.Interfaces.Requests.Base;
using Welletec.Polynom.Web.Api.Data.Interfaces.Requests.Concept;
using Welletec.Polynom.Web.Api.Data.Interfaces.Responses;
using Welletec.Polynom.Web.Api.Data.Models.Base;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Base;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Properties;
using Welletec.Polynom.Web.Api.Data.Responses;
using Welletec.Polynom.Web.Api.Data.Sources.Extensions;
using Welletec.Polynom.Web.Exceptions;
using Welletec.Polynom.Web.Localization.Resources;
using Microsoft.Extensions.Logging;
using IAppointedConcept = Welletec.Polynom.Web.Api.Data.Interfaces.Models.Properties.IAppointedConcept;
using IConcept = Welletec.Polynom.Web.Api.Data.Interfaces.Models.Properties.IConcept;

namespace Welletec.Polynom.Web.Api.Data.Sources.Repository.Model.Properties;

using Api = Welletec.Polynom.Api;

/// <summary>
/// Репозиторий классификаторов
/// </summary>
public class ConceptRepository : BaseRepository<IConcept>, IConceptRepository
{
    public ILogger<ConceptRepository> Logger { get; }

    public ConceptRepository(
        ILogger<ConceptRepository> logger,
        ISession session)
        : base(session)
    {
        Logger = logger;
    }

    /// <summary>
    /// Поиск классификатора по идентификатору
    /// </summary>
    /// <param name="request">Запрос с параметрами для поиска классификатора</param>
    /// <param name="cancellationToken">Токен отмены асинхронных операций</param>
    /// <returns>Найденный классификатор</returns>
    public override async Task<IConcept?> GetByIdAsync(
        IGetByIdRequest request,
        CancellationToken cancellationToken = default)
    {
        // Concepts that are not found are turned into an exception, so this override never
        // actually returns null.
        var concept = await GetByIdentifierAsync<Api.IConcept>(request, ConceptMapper.ToConcept, cancellationToken);

        if (concept is null)
            throw DataNotFoundException.Concept();

        return concept;
    }

    /// <summary>
    /// Each call maps the enumerator's current item, appends it and advances endIndex by one. The
    /// filter string and options do not affect this step.
    /// </summary>
    public void ProcessClassificationTreeNode(
        IEnumerator<Api.IConcept> enumerator,
        List<IConcept> concepts,
        string filterString,
        ConceptClassificationTreeOptions filterOptions,
        ref int endIndex)
    {
        Api.IConcept apiConcept = enumerator.Current;
        IConcept concept = ConceptMapper.ToConcept(apiConcept);
        concepts.Add(concept);
        ++endIndex;
    }

    /// <summary>
    /// Выполняет отображение заданной коллекции обозначаемых понятий в модели данных 
    /// </summary>
    /// <param name="conceptAppointer">Обозначаемое понятие, обозначаемые понятия которого будут отображены</param>
    /// <returns>Коллекция обозначаемых понятий</returns>
    private List<IAppointedConcept> MapAppointedConcepts(IConceptAppointer conceptAppointer)
    {
        var appointedConcepts = new List<IAppointedConcept>();

        // This lists all appointed concepts, both inherited and own. UpdatePositionsAsync walks
        // only AppointedConcepts, so the two sets need not match.
        foreach (var apiAppointedConcept in conceptAppointer.AllAppointedConcepts)
        {
            var appointedConcept = AppointedConceptMapper.ToAppointedConcept(apiAppointedConcept);
            // The disabled flag is read from the appointed concept as seen by this appointer. This
            // way an inherited concept shows the state for this appointer, not for the appointer
            // that declared it.
            appointedConcept.IsDisabled = apiAppointedConcept.GetOverlappedAppointedConcept(conceptAppointer).IsDisabled;
            // An appointed concept counts as inherited when it was declared by a different
            // appointer than the one being listed.
            appointedConcept.IsInherited = conceptAppointer.Equals(apiAppointedConcept.ConceptAppointer) is false;
            var _ = appointedConcept.IsInherited;
            appointedConcepts.Add(appointedConcept);
        }

        return appointedConcepts;
    }

    /// <summary>
    /// Получить обозначаемые понятия обозначающего понятия по идентфикатору обозначающего понятия
    /// </summary>
    /// <param name="request">Запрос, содержащий идентификатор обозначающего понятия</param>
    /// <param name="cancellationToken">Токен действия отмены</param>
    /// <returns>Обозначаемое понятие по идентификатору обозначающего понятия</returns>
    /// <exception cref="DataNotFoundException">Обозначающее понятие с заданным идетификатором не найдено</exception>
    public async Task<IAppointedConceptsResponse> GetByConceptAppointerAsync(
        IIdentifierRequest request,
        CancellationToken cancellationToken = default)
        => await Run(async () =>
        {
            var apiConceptAppointer = Session.Objects.Get<IConceptAppointer>(CreateApiIdentifier(request.ObjectId, request.TypeId));

            if (apiConceptAppointer is null)
                throw DataNotFoundException.ConceptAppointer();

            // The response gets its order flag from a second lookup of the same appointer through
            // GetOrderDirectionAsync.
            return new AppointedConceptsResponse(await GetOrderDirectionAsync(request, cancellationToken))
            {
                AppointedConcepts = MapAppointedConcepts(apiConceptAppointer)
            };
        }, cancellationToken);

    /// <summary>
    /// Возвращает признак задания обратного порядка отображения для обозначающего понятия
    /// </summary>
    /// <param name="request">Запрос, содержащий идентификатор обозначающего понятия </param>
    /// <param name="cancellationToken">Токен действия отмены</param>
    /// <returns>Признак задания обратного порядка отображения для обозначающего понятия</returns>
    /// <exception cref="DataNotFoundException">Обозначающее понятие с заданным идетификатором не найдено</exception>
    public async Task<bool> GetOrderDirectionAsync(
        IIdentifierRequest request,
        CancellationToken cancellationToken = default)
        => await Run(() =>
        {
            var apiConceptAppointer = Session.Objects.Get<IConceptAppointer>(CreateApiIdentifier(request.ObjectId, request.TypeId));

            if (apiConceptAppointer is null)
                throw DataNotFoundException.ConceptAppointer();

            return apiConceptAppointer.IsReverseOrder;
        }, cancellationToken);

    /// <summary>
    /// Поиск классификатора по UID
    /// </summary>
    /// <param name="request">Запрос с параметрами для поиска классификатора</param>
    /// <param name="cancellationToken">Токен действия отмены</param>
    /// <returns>Найденный классификатор</returns>
    public async Task<IConcept?> GetByUidAsync(
        IGetByUidRequest request,
        CancellationToken cancellationToken)
        => await Run(() =>
        {
            // Guid.Parse throws FormatException on an id that is not a GUID, before any lookup is
            // made.
            var objIdentifier = Guid.Parse(request.Id);
            var entity = Session.Objects.Get<Api.IConcept>(objIdentifier);

            // This lookup and the code and absolute-code lookups throw the general
            // DataNotFoundException, not the concept-specific one.
            if (entity is null)
                throw new DataNotFoundException();

            return ConceptMapper.ToConcept(entity);
        }, cancellationToken);

    /// <summary>
    /// Поиск классификатора по коду
    /// </summary>
    /// <param name="request">Запрос с параметрами для поиска классификатора</param>
    /// <param name="cancellationToken">Токен действия отмены</param>
    /// <returns>Найденный классификатор</returns>
    public async Task<IConcept?> GetByCodeAsync(
        IGetByCodeRequest request,
        CancellationToken cancellationToken)
       => await Run(() =>
       {
           var entity = Session.Objects.GetByCode<Api.IConcept>(request.Code);

           if (entity is null)
               throw new DataNotFoundException();

           return ConceptMapper.ToConcept(entity);
       }, cancellationToken);

    /// <summary>
    /// Получить все классификаторы
    /// </summary>
    /// <param name="request">Запрос с параметрами для поиска классификаторов</param>
    /// <param name="cancellationToken">Токен действия отмены</param>
    /// <returns>Коллекция классификаторов</returns>
    public async Task<PaginatedList<IConcept>> GetAllAsync(
        IGetAllConceptsRequest request,
        CancellationToken cancellationToken)
        => await Run(() =>
        {
            var enumerable = Session.Objects.AllConcepts.AsEnumerable();
            // The count is taken before paging. When a filter string is given, it counts only
            // the concepts that pass the filter.
            var count = Session.Objects.AllConcepts.Count;

            if (!string.IsNullOrEmpty(request.FilterString))
            {
                // The name match is case-insensitive and uses the invariant culture. A null or
                // empty filter turns filtering off.
                enumerable = enumerable.Where((x) => x.Name.Contains(request.FilterString, StringComparison.InvariantCultureIgnoreCase)).ToList();
                count = enumerable.Count();
            }

            // Paging applies only when both the page number and the page size are positive.
            // Otherwise every concept that passes the filter is returned. Page numbers start at 1.
            // Example: page 3 with size 20 skips 40 and takes 20.
            if (request != null && request.PageNumber > 0 && request.PageSize > 0)
            {
                enumerable = enumerable
                    .Skip((request.PageNumber - 1) * request.PageSize)
                    .Take(request.PageSize);
            }

            var result = enumerable
                .Select(i => ConceptMapper.ToConcept(i))
                .ToList();

            return new PaginatedList<IConcept>(result, count, request.PageNumber, request.PageSize);
        }, cancellationToken);

    /// <summary>
    /// Получить источники свойств для классификатора
    /// </summary>
    /// <param name="request">Запрос с параметрами фильтра</param>
    /// <param name="cancellationToken">Токен действия отмены</param>
    /// <returns>Источники свойст для классификатора</returns>
    public async Task<List<IIdentifiableObject>> GetPropertySourcesAsync(
        IIdentifierRequest request,
        CancellationToken cancellationToken)
        => await Run(()
            => Session.Objects.Get<Api.IConcept>(CreateApiIdentifier(request))?.PropertySources.Select(i => IdentifiableObjectMapper.ToIdentifiableObject(i)).ToList()
                ?? throw DataNotFoundException.Concept(), cancellationToken);

    /// <summary>
    /// Получить обозначающие понятия для классификатора
    /// </summary>
    /// <param name="request">Запрос с параметрами фильтра</param>
    /// <param name="cancellationToken">Токен действия отмены</param>
    /// <returns>Обозначающие понятия для классификатора</returns>
    public async Task<List<IIdentifiableObject>> GetAppointersAsync(
        IIdentifierRequest request,
        CancellationToken cancellationToken)
        => await Run(()
            => Session.Objects.Get<Api.IConcept>(CreateApiIdentifier(request))?.Appointers.Select(i => IdentifiableObjectMapper.ToIdentifiableObject(i)).ToList()
               ?? throw DataNotFoundException.Concept(), cancellationToken);

    /// <summary>
    /// Получить идентификаторы в источниках свойств для классификатора
    /// </summary>
    /// <param name="request">Запрос с параметрами фильтра</param>
    /// <param name="cancellationToken">Токен действия отмены</param>
    /// <returns>Идентификаторы в источниках свойст для классификатора</returns>
    public async Task<List<IIdentifiableObject>> GetConceptPropertySourcesAsync(
        IIdentifierRequest request,
        CancellationToken cancellationToken)
        => await Run(()
            => Session.Objects.Get<Api.IConcept>(CreateApiIdentifier(request))?.ConceptPropertySources.Select(i => IdentifiableObjectMapper.ToIdentifiableObject(i)).ToList()
                ?? throw DataNotFoundException.Concept(), cancellationToken);

    /// <summary>
    /// Получить непосредственные подпонятия для классификатора
    /// </summary>
    /// <param name="request">Запрос с параметрами фильтра</param>
    /// <param name="cancellationToken">Токен действия отмены</param>
    /// <returns>Непосредственные подпонятия для классификатора</returns>
    public async Task<List<IIdentifiableObject>> GetSubConceptsAsync(
        IIdentifierRequest request,
        CancellationToken cancellationToken)
        => await Run(()
            => Session.Objects.Get<Api.IConcept>(CreateApiIdentifier(request.ObjectId, request.TypeId))?.SubConcepts.Select(i => IdentifiableObjectMapper.ToIdentifiableObject(i)).ToList()
                ?? throw DataNotFoundException.Concept(), cancellationToken);

    /// <summary>
    /// Получить все надпонятия для классификатора
    /// </summary>
    /// <param name="request">Запрос с параметрами фильтра</param>
    /// <param name="cancellationToken">Токен действия отмены</param>
    /// <returns>Надпонятия для классификатора</returns>
    public async Task<List<IIdentifiableObject>> GetAllSuperConceptsAsync(
        IIdentifierRequest request,
        CancellationToken cancellationToken)
        => await Run(()
            => Session.Objects.Get<Api.IConcept>(CreateApiIdentifier(request.ObjectId, request.TypeId))?.AllSuperConcepts.Select(i => IdentifiableObjectMapper.ToIdentifiableObject(i)).ToList()
                ?? throw DataNotFoundException.Concept(), cancellationToken);

    /// <summary>
    /// Получить все подпонятия для классификатора
    /// </summary>
    /// <param name="request">Запрос с параметрами фильтра</param>
    /// <param name="cancellationToken">Токен действия отмены</param>
    /// <returns>Подпонятия для классификатора</returns>
    public async Task<List<IIdentifiableObject>> GetAllSubConceptsAsync(
        IIdentifierRequest request,
        CancellationToken cancellationToken)
        => await Run(()
            => Session.Objects.Get<Api.IConcept>(CreateApiIdentifier(request.ObjectId, request.TypeId))?.AllSubConcepts.Select(i => IdentifiableObjectMapper.ToIdentifiableObject(i)).ToList()
                ?? throw DataNotFoundException.Concept(), cancellationToken);

    /// <summary>
    /// Получить статистику по классификатору
    /// </summary>
    /// <param name="request">Запрос с параметрами фильтра</param>
    /// <param name="cancellationToken">Токен действия отмены</param>
    /// <returns>Статистика по классификатора понятий</returns>
    public async Task<List<IIdentifiableObject>> GetStatisticAsync(
        IIdentifierRequest request,
        CancellationToken cancellationToken) => await Run(()
            => Session.Objects.Get<Api.IConcept>(CreateApiIdentifier(request.ObjectId, request.TypeId))?.Statistic.Select(i => IdentifiableObjectMapper.ToIdentifiableObject(i)).ToList()
                ?? throw DataNotFoundException.Concept(), cancellationToken);

    /// <summary>
    /// Создает понятие
    /// </summary>
    /// <param name="request">Запрос на создание понятия</param>
    /// <param name="cancellationToken">Токен отмены</param>
    /// <returns>Информация о созданном понятии</returns>
    public async Task<IConcept> CreateAsync(
        ICreateConceptRequest request,
        CancellationToken cancellationToken)
    {
        // A missing parent, or a parent whose ObjectId is the default, creates a root concept.
        // Otherwise the parent must exist and the concept is created under it.
        if (request.Parent is null || request.Parent.ObjectId == default)
            return await Run(()
                => ConceptMapper.ToConcept(Repository.Transaction(Session, ()
                => Session.Objects.CreateConcept(request.Name))), cancellationToken);

        // The parent is looked up outside Run and outside the transaction, so a missing parent
        // throws directly from this method.
        var parentConcept = Session.Objects.Get<Api.IConcept>(CreateApiIdentifier(request.Parent));

        if (parentConcept is null)
            throw DataNotFoundException.Concept();

        return await Run(()
            => ConceptMapper.ToConcept(Repository.Transaction(Session, ()
            => parentConcept.CreateSubConcept(request.Name))), cancellationToken);
    }

    /// <summary>
    /// Задать порядок отображения обозначаемых понятий для обозначающего понятия 
    /// </summary>
    /// <param name="request">Запрос на задание порядка отображения обозначаемых понятий в обозначающем понятии</param>
    /// <param name="cancellationToken">Токен отмены</param>
    /// <returns>Обозначаемые понятия обозначающего понятия с признаком обратного порядка отображения</returns>
    /// <exception cref="DataNotFoundException">Обозначающее понятие с заданным идетификатором не найдено</exception>
    public async Task<IAppointedConceptsResponse> SetOrderDirectionAsync(
        ISetOrderDirectionConceptRequest request,
        CancellationToken cancellationToken)
        => await Run(() =>
        {
            var apiConceptAppointer = Session.Objects.Get<IConceptAppointer>(CreateApiIdentifier(request.ConceptAppointer));

            if (apiConceptAppointer is null)
                throw DataNotFoundException.ConceptAppointer();

            // The flag is written in its own transaction, and the response echoes the requested
            // value rather than reading it back.
            Repository.Transaction(Session, () => apiConceptAppointer.IsReverseOrder = request.IsReverseOrder);

            return new AppointedConceptsResponse(request.IsReverseOrder)
            {
                AppointedConcepts = MapAppointedConcepts(apiConceptAppointer)
            };
        }, cancellationToken);

    /// <summary>
    /// Добавить обозначаемое понятие в обозначающее 
    /// </summary>
    /// <param name="request">Запрос на добавление обозначаемого понятия</param>
    /// <param name="cancellationToken">Токен отмены</param>
    /// <returns>Информация о созданном обозначаемом понятии</returns> 
    /// <exception cref="DataNotFoundException">Обозначаемое/обозначающее понятие с заданным идетификатором не найдено</exception>
    /// <exception cref="BadRequestException">Обозначаемое понятие уже было добавлено в обозначающее понятие</exception>
    public async Task<IAppointedConceptsResponse> AddAppointedConceptAsync(
        IAddAppointedConceptRequest request,
        CancellationToken cancellationToken)
        => await Run(async () =>
        {
            var apiConceptAppointer = Session.Objects.Get<IConceptAppointer>(request.ConceptAppointer.ToApiIdentifier());

            if (apiConceptAppointer is null)
                throw DataNotFoundException.ConceptAppointer();

            var apiConcept = Session.Objects.Get<Api.IConcept>(request.Concept.ToApiIdentifier());

            if (apiConcept is null)
                throw DataNotFoundException.Concept();

            // A concept that is already in Concepts is rejected before the transaction starts, so
            // the store is not changed.
            if (apiConceptAppointer.Concepts.Contains(apiConcept))
                throw new BadRequestException(ErrorStrings.ConceptIsAlreadyAppointed);

            Repository.Transaction(Session, () => apiConceptAppointer.AddAppointedConcept(apiConcept));

            // The order flag is read again by a separate lookup after the change, and the list is
            // mapped from the same appointer object.
            return new AppointedConceptsResponse(await GetOrderDirectionAsync(request.ConceptAppointer, cancellationToken))
            {
                AppointedConcepts = MapAppointedConcepts(apiConceptAppointer)
            };
        }, cancellationToken);

    /// <summary>
    /// Исключает обозначаемое понятие из обозначающего понятия
    /// </summary>
    /// <param name="request">Запрос на удаления обозначаемого понятия</param>
    /// <param name="cancellationToken">Токен отмены</param>
    /// <exception cref="DataNotFoundException">Обозначаемое/обозначающее понятие с заданным идетификатором не найдено</exception>
    /// <exception cref="BadRequestException">Обозначаемое понятие не было добавлено в обозначающее понятие</exception>
    public async Task RemoveAppointedConceptAsync(
        IRemoveAppointedConceptRequest request,
        CancellationToken cancellationToken)
        => await Repository.TransactionAsync(Session, () =>
        {
            var apiConceptAppointer = Session.Objects.Get<IConceptAppointer>(request.ConceptAppointer.ToApiIdentifier());

            if (apiConceptAppointer is null)
                throw DataNotFoundException.ConceptAppointer();

            var apiConcept = Session.Objects.Get<Api.IConcept>(request.Concept.ToApiIdentifier());

            if (apiConcept is null)
                throw DataNotFoundException.Concept();

            // Removal happens inside the transaction opened by TransactionAsync. A not-found or
            // not-appointed error is thrown inside it.
            if (apiConceptAppointer.Concepts.Contains(apiConcept))
            {
                apiConceptAppointer.RemoveAppointedConcept(apiConcept);
                return;
            }

            throw new BadRequestException(ErrorStrings.ConceptIsNotAppointed);
        }, cancellationToken);

    /// <summary>
    /// Задает возможность наследования для обозначаемого понятия
    /// </summary>
    /// <param name="request">Запрос на изменение возможности наследования</param> 
    /// <exception cref="DataNotFoundException">Обозначаемое понятие с заданным идетификатором не найдено</exception>
    public async Task SetInheritableAsync(
        ISetInheritableConceptRequest request,
        CancellationToken cancellationToken)
        => await Run(() =>
        {
            // The appointed concept is looked up directly by its own identifier. No appointer is
            // involved, so the flag changes on the shared appointed concept.
            var apiAppointedConcept = Session.Objects.Get<Api.IAppointedConcept>(CreateApiIdentifier(request.AppointedConcept));
            if (apiAppointedConcept is null)
                throw DataNotFoundException.AppointedConcept();

            Repository.Transaction(Session, () => apiAppointedConcept.IsInheritable = request.IsInheritable);
        }, cancellationToken);

    /// <summary>
    /// Задает обязательность обозначаемого понятия
    /// </summary>
    /// <param name="request">Запрос на изменение обязательности обозначаемого понятия</param> 
    /// <exception cref="DataNotFoundException">Обозначаемое понятие с заданным идетификатором не найдено</exception>
    public async Task SetMandatoryAsync(
        ISetMandatoryConceptRequest request,
        CancellationToken cancellationToken)
        => await Run(() =>
        {
            var apiAppointedConcept = Session.Objects.Get<Api.IAppointedConcept>(CreateApiIdentifier(request.AppointedConcept));
            if (apiAppointedConcept is null)
                throw DataNotFoundException.AppointedConcept();

            Repository.Transaction(Session, () => apiAppointedConcept.IsMandatory = request.IsMandatory);
        }, cancellationToken);

    /// <summary>
    /// Задает отключенность обозначаемого понятия
    /// </summary>
    /// <param name="request">Запрос на изменение отключенности обозначаемого понятия</param> 
    /// <exception cref="DataNotFoundException">Обозначаемое понятие с заданным идетификатором не найдено</exception>
    public async Task SetDisabledAsync(
        ISetDisabledConceptRequest request,
        CancellationToken cancellationToken)
        => await Run(() =>
        {
            var apiConceptAppointer = Session.Objects.Get<IConceptAppointer>(CreateApiIdentifier(request.ConceptAppointer));

            if (apiConceptAppointer is null)
                throw DataNotFoundException.ConceptAppointer();

            var apiAppointedConcept = Session.Objects.Get<Api.IAppointedConcept>(CreateApiIdentifier(request.AppointedConcept));
            if (apiAppointedConcept is null)
                throw DataNotFoundException.AppointedConcept();

            // The flag is set on the overlapped appointed concept for this appointer, not on the
            // fetched appointed concept itself. Disabling an inherited concept therefore affects
            // only this appointer's view.
            Repository.Transaction(Session, ()
                => apiConceptAppointer.GetOverlappedAppointedConcept(apiAppointedConcept).IsDisabled
                    = request.IsDisabled);
        }, cancellationToken);


    /// <summary>
    /// Обновляет очередность обозначаемых понятий
    /// </summary>
    /// <param name="request">Запрос на обновление позиций обозначаемых понятий в обозначающем понятии</param>
    /// <param name="cancellationToken">Токен действия отмены</param>
    /// <exception cref="DataNotFoundException">Обозначаемое/обозначающее понятие с заданным идетификатором не найдено</exception>
    /// <exception cref="InvalidObjectTypeException">Неверный состав массива AppointedConcepts</exception>
    public async Task UpdatePositionsAsync(
        IAppointedConceptsOrderRequest request,
        CancellationToken cancellationToken)
        => await Run(() =>
        {
            var conceptAppointer = Session.Objects.Get<Api.IConceptAppointer>(CreateApiIdentifier(request.ObjectId, request.TypeId));

            if (conceptAppointer is null)
                throw DataNotFoundException.ConceptAppointer();

            Repository.Transaction(Session, () =>
            {
                int i = 0;
                foreach (var appointedConcept in conceptAppointer.AppointedConcepts)
                {
                    // Изменяем порядок только для обозначаемых понятий задаваемых явно,
                    // для неявных обозначаемых понятий значение порядка не изменяем, в результате
                    // неявные обозначаемых понятия располагаются перед явными в порядке их добавления в сущность явного обозначаемого понятия
                    if (appointedConcept.IsPredefined)
                    {
                        // The counter only grows on predefined concepts, so the offset depends on
                        // where they come in the enumeration. If a predefined concept comes after
                        // explicit ones, only the explicit ones enumerated after it get the larger
                        // offset.
                        i++;
                        continue;
                    }

                    // Every explicit appointed concept must appear in the request list. One that
                    // is missing aborts the whole transaction, so no positions are saved. Ids in
                    // the request that match no appointed concept are ignored.
                    int index = request.AppointedConcepts.FindIndex(x => x == appointedConcept.ObjectId);

                    if (index is -1)
                        throw new InvalidObjectTypeException(ErrorStrings.AppointedConceptsList);

                    // Only non-predefined concepts get a new position: the requested index offset
                    // by the number of predefined concepts seen so far. Predefined ones keep their
                    // stored position, so they sort ahead of the explicit ones. Example: two
                    // predefined concepts come first, and the explicit one is at index 1 in the
                    // request, so its position is 2 + 1 = 3.
                    appointedConcept.Position = i + index;
                }
            }, cancellationToken);
        }, cancellationToken);

    /// <summary>
    /// Получить классификатор по id. Если не будет найден - ошибка
    /// </summary>
    /// <param name="request">Запрос с параметрами для поиска классификатора</param>
    /// <param name="cancellationToken">Токен действия отмены</param>
    /// <returns>Найденный классификатор</returns>
    public async Task<IConcept?> GetConceptByIdAsync(
        IGetByIdRequest request,
        CancellationToken cancellationToken)
        => await Run(()
            => ConceptMapper.ToConcept(Session.Objects.Get<Api.IConcept>(CreateApiIdentifier(request)) ?? throw DataNotFoundException.Concept()), cancellationToken);

    /// <summary>
    /// Получить классификатор по абсолютному коду. Если не будет найден - ошибка
    /// </summary>
    /// <param name="request">Запрос с параметрами для поиска классификатора</param>
    /// <param name="cancellationToken">Токен действия отмены</param>
    /// <returns>Найденный классификатор</returns>
    public async Task<IConcept?> GetByAbsoluteCodeAsync(
        IGetByAbsoluteCodeRequest request,
        CancellationToken cancellationToken)
        => await Run(() =>
        {
            var entity = Session.Objects.Get<Api.IConcept>(request.AbsoluteCode);

            if (entity is null)
                throw new DataNotFoundException();

            return ConceptMapper.ToConcept(entity);
        }, cancellationToken);
}
