#nullable enable

using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Enums;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Data.Interfaces.Repository;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Requests.Base;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Classification;
using Welletec.Polynom.Web.Api.Data.Sources.Common;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Models.Base;
using Welletec.Polynom.Web.Api.Plugins.Kernel.Extensions;
using Welletec.Polynom.Web.Exceptions;
using Microsoft.Extensions.Logging;
using System.Linq.Expressions;
using IReference = Welletec.Polynom.Web.Api.Client.Interfaces.IReference;
using IApiReference = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IReference;
using ITreeNode = Welletec.Polynom.Web.Api.Client.Interfaces.ITreeNode;

namespace Welletec.Polynom.Web.Api.Data.Sources.Data.Classification;

/// <summary>
/// Сервис работы с документами
/// </summary>
public class ReferenceDataService : LocateableObjectDataService<IReference>, IReferenceDataService
{
	#region Свойства

	/// <summary>
	/// Лог
	/// </summary>
	public ILogger<ReferenceDataService> Logger { get; }

	#endregion

	#region Конструктор

	/// <summary>
	/// Инициализация нового экземпляра сервиса работы с документами
	/// </summary>
	/// <param name="logger">Лог</param>
	/// <param name="session">Сессия Polynom</param>
	public ReferenceDataService(ILogger<ReferenceDataService> logger, ISession session) : base(session)
	{
		Logger = logger;
	}

	#endregion

	#region CRUD 

	/// <summary>
	/// Получить документ с указанным идентификатором или обозначением
	/// </summary>
	/// <param name="request">Запрос</param>
	/// <param name="cancellationToken">Токен сигнализирующий об отмене операции</param>
	/// <returns>Документ</returns>
	public override async Task<IReference> GetByIdAsync(IGetByIdRequest request, CancellationToken cancellationToken = default)
	{
		// Lookup by identifier or location is delegated to the base class with the mapper
		// supplied; a null result becomes a not-found error.
		var reference = await GetByIdentifierAsync<IApiReference>(request, ReferenceMapper.ToReference, cancellationToken);
		return reference ?? throw DataNotFoundException.Reference();
	}

	/// <summary>
	/// Получить документ с указанным идентификатором
	/// </summary>
	/// <param name="request">Запрос</param>
	/// <param name="cancellationToken">Токен сигнализирующий об отмене операции</param>
	/// <returns>Документ</returns>
	public async Task<IReference> GetByUidAsync(IGetByUidRequest request, CancellationToken cancellationToken = default)
	{
		// The work here is synchronous; this await only keeps the method async so it matches the
		// Task-based interface.
		await Task.CompletedTask;

		// Получаем идентификатор
		var objectId = Guid.Parse(request.Id);

		// Получаем объект по его идентификатору
		var apiReference = Session.Objects.Get<IApiReference>(objectId);
			
		// A missing object raises a DataNotFoundException built without the Reference factory,
		// unlike the other lookups in this service.
		if (apiReference is null)
		{
			throw new DataNotFoundException();
		}

		// Маппим в ответ
		var dataDocument = ReferenceMapper.ToReference(apiReference);
			
		return dataDocument;
	}

	/// <summary>
	/// Получить документ с указанным обозначением
	/// </summary>
	/// <param name="location">Обозначение</param>
	/// <param name="cancellationToken">Токен сигнализирующий об отмене операции</param>
	/// <returns>Документ</returns>
	public override async Task<IReference> GetByLocationAsync(string location, CancellationToken cancellationToken = default)
	{
		var reference = await GetLocateableObjectAsync<IApiReference>(location, ReferenceMapper.ToReference, cancellationToken);
		return reference ?? throw DataNotFoundException.Reference();
	}

	/// <summary>
	/// Получить все документы
	/// </summary>
	/// <param name="cancellationToken">Токен сигнализирующий об отмене операции</param>
	/// <returns>Коллекция документов</returns>
	public async Task<List<IReference>> GetAllAsync(CancellationToken cancellationToken = default)
	{
		await Task.CompletedTask;

		// Получаем ссылки на объекты
		var apiReferences = Session.Objects.AllReferences;

		// Выбираем ссылки, у которых есть разделы или раздел документов
		var dataReferences = apiReferences is null
			? new List<IReference>()
			: apiReferences
				.Where(c => c.Catalogs.Count > 0 || c.DocumentCatalog is not null)
				.Select(apiReference => ReferenceMapper.ToReference(apiReference))
				.ToList();

		return dataReferences;
	}

	/// <summary>
	/// Получить разделы входящие в состав документа
	/// </summary>
	/// <param name="request">Запрос</param>
	/// <param name="cancellationToken">Токен сигнализирующий об отмене операции</param>
	/// <returns>Коллекция объектов в составе документа</returns>
	public async Task<List<IClassifiableObject>> GetEntriesAsync(IIdentifierRequest request, CancellationToken cancellationToken = default)
	{
		await Task.CompletedTask;

		// Получаем объект
		var apiReference = Session.Objects.Get<IApiReference>(request.ToApiIdentifier());
		if (apiReference is null)
		{
			throw DataNotFoundException.Reference();
		}
		
		// Получаем входящие в состав сущности
		var entries = apiReference.Entries;
		// Null and empty entry collections both yield an empty list, never null.
		if (entries is null || entries.Count is 0)
		{
			return [];
		}
		
		// Мапим в ответ
		var referenceEntry = entries.Select(i => ReferenceEntryMapper.ToClassifiableObject(i))
									.ToList();
		return referenceEntry;
	}

	/// <summary>
	/// Получить количество документов
	/// </summary>
	/// <param name="cancellationToken">Токен сигнализирующий об отмене операции</param>
	/// <returns>Количество документов</returns>
	public async Task<int> CountAsync(CancellationToken cancellationToken = default)
	{
		// This is the only read that goes through Run with the cancellation token; the other reads
		// ignore the token.
		var count = await Run(() => Session.Objects.AllReferences.Count, cancellationToken);
		return count;
	}
	
	private IClassificationTree? GetClassificationTree(ClassificationTreeOptions options)
	{
		return Session.Objects.CreateClassificationTree((Welletec.Polynom.Wrapper.FullMdm.Enums.ClassificationTreeOptions)options);
	}

	#endregion

	#region Методы


	/// <summary>
	/// Получить ссылку-владельцу по идентификатору
	/// </summary>
	/// <param name="request">Запрос</param>
	/// <param name="cancellationToken">Токен сигнализирующий об отмене операции</param>
	/// <returns>Ссылка</returns>
	public async Task<IReference> GetOwnerReferenceAsync(IIdentifierRequest request, CancellationToken cancellationToken = default)
	{
		await Task.CompletedTask;

		// The tree must include references, catalogs, documents and fragments, or the upward walk
		// below could not reach the owning reference; included models and references also let an
		// object nested under them be located.
		var options = ClassificationTreeOptions.Reference |
		              ClassificationTreeOptions.Catalog |
		              ClassificationTreeOptions.ShowDocuments |
		              ClassificationTreeOptions.Fragment |
		              ClassificationTreeOptions.WithModels |
		              ClassificationTreeOptions.WithIncludedModel |
		              ClassificationTreeOptions.WithIncludedReferences |
		              ClassificationTreeOptions.ShowDocumentCatalog;

		// Создаем/получаем дерево
		var helper = new TreePaginationHelper<IClassificationTreeNode, ClassificationTreeOptions, ITreeNode>();
		
		// K, D and F are used as they stand; this filter and the empty first argument are passed
		// to EnsureTree together with the tree options.
		const TreeFilterOptions filterOptions = TreeFilterOptions.K | TreeFilterOptions.D | TreeFilterOptions.F;
		var tree = helper.EnsureTree(string.Empty, filterOptions, options,
									 new TreePaginationHelper<IClassificationTreeNode, ClassificationTreeOptions, ITreeNode>
										.GetTree(GetClassificationTree));
		
		// Находим раздел с указанным идентификатором
		var apiObject = Session.Objects.Get(request.ToApiIdentifier()) ?? throw DataNotFoundException.ApiObject();
		
		// Находим ноду внутри узла, где лежит раздел и выбираем родительский узел
		// На родительском узле у нас будет лежать (NodeObject) ссылка В КОТОРОЙ ЛЕЖИТ НАШ КАТАЛОГ
		var parentReferenceNode = tree.FindNodeRecursive(apiObject)
									  .First(c => c.NodeObject.ObjectId == request.ObjectId)
									  .Parent!;
		
		// Находим выше, пока не дойдем до нужной ссылки
		// Спускаемся по родительским нодам выше до ссылки
		while (parentReferenceNode is not null && parentReferenceNode.NodeObject is not IApiReference)
		{
			// The walk stops at the nearest ancestor holding a reference, so for an object nested
			// in several references the innermost owner is returned.
			parentReferenceNode = parentReferenceNode.Parent;
		}

		// Выдаем ответ
		return ReferenceMapper.ToReference(parentReferenceNode?.NodeObject as IApiReference ?? throw DataNotFoundException.Reference());
	}

	#endregion

	#region CUD

	/// <summary>
	/// Создать уровень классификации
	/// </summary>
	/// <param name="request">Запрос создания уровня классификации</param>
	/// <param name="cancellationToken">Токен сигнализирующий об отмене операции</param>
	/// <returns>Результат создания уровня классификации</returns>
	public async Task<IReference> CreateAsync(ICreateReferenceRequest request, CancellationToken cancellationToken = default)
	{
		await Task.CompletedTask;

		// Creation and mapping run inside one transaction, so a mapping failure happens within the
		// same transaction as the create.
		var dataReference = Transaction(Session, () => ReferenceMapper.ToReference(Session.Objects.CreateReference(request.Name)));

		return dataReference;
	}

	/// <summary>
	/// Обновить уровень классификации с указанным идентификатором
	/// </summary>
	/// <param name="request">Запрос обновления</param>
	/// <param name="cancellationToken">Токен сигнализирующий об отмене операции</param>
	/// <returns>Результат обновления уровня классификации</returns>
	/// <exception cref="DataNotFoundException">Уровень классификации не найден</exception>
	public async Task<IReference> UpdateAsync(IUpdateReferenceRequest request, CancellationToken cancellationToken = default)
	{
		await Task.CompletedTask;

		// Обновляем ссылку
		var dataReference = Transaction(Session, () =>
		{
			// Получаем объект
			var apiReferenceToUpdate = Session.Objects.Get<IApiReference>(request.ToApiIdentifier())
			                           ?? throw DataNotFoundException.Reference();

			// Устанавливаем имя, которое указал пользователь
			if (request.Name.HasValue)
			{
				// Only fields whose optional has a value are written; omitted fields keep their
				// stored values, so a request with none set changes nothing but is still mapped
				// and returned.
				apiReferenceToUpdate.Name = request.Name.Value;
			}
			// Устанавливаем описание, которое указал пользователь
			if (request.Description.HasValue)
			{
				// The description is set through its Value property rather than by replacing the
				// description object.
				apiReferenceToUpdate.Description = request.Description.Value;
			}
			// Устанавливаем иконку
			if (request.IconCode.HasValue)
			{
				apiReferenceToUpdate.IconCode = request.IconCode.Value;
			}

			// Mapping inside the transaction returns the state as it was written within it.
			return ReferenceMapper.ToReference(apiReferenceToUpdate);
		});

		return dataReference;
	}

	/// <summary>
	/// Удалить уровень классификации с указанным идентификатором
	/// </summary>
	/// <param name="request">Запрос удаления</param>
	/// <param name="cancellationToken">Токен сигнализирующий об отмене операции</param>
	/// <returns>Задача, представляющая выполнение операции</returns>
	/// <exception cref="DataNotFoundException">Уровень классификации не найден</exception>
	public async Task DeleteAsync(IDeleteRequest request, CancellationToken cancellationToken = default)
	{
		await Task.CompletedTask;

		// Удаляем ссылку
		Transaction(Session, () =>
		{
			// Получаем объект
			var apiReference = Session.Objects.Get<IApiReference>(request.ToApiIdentifier()) ?? throw DataNotFoundException.Reference();

			// Удаляем объект
			apiReference.Delete();
		});
	}

	#endregion

}
