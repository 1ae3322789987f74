using System.Globalization;
using System.Resources;

namespace Welletec.Polynom.Web.Localization.Resources;

/// <summary>
/// Error messages of the web server. Each property reads the string of the same name from
/// ErrorStrings.resx for <see cref="Culture"/>, or the current UI culture when it is not set.
/// </summary>
public static class ErrorStrings
{
    private static ResourceManager _resourceManager;

    public static ResourceManager ResourceManager =>
        _resourceManager ??= new ResourceManager("Welletec.Polynom.Web.Localization.Resources.ErrorStrings", typeof(ErrorStrings).Assembly);

    public static CultureInfo Culture { get; set; }

    private static string Get(string name) => ResourceManager.GetString(name, Culture);

    public static string AccessDenied => Get(nameof(AccessDenied));
    public static string AddressSsoNotSpecified => Get(nameof(AddressSsoNotSpecified));
    public static string AppointedConceptsList => Get(nameof(AppointedConceptsList));
    public static string BadRequest => Get(nameof(BadRequest));
    public static string CatalogPermissionForRoleNotFound => Get(nameof(CatalogPermissionForRoleNotFound));
    public static string ConceptIsAlreadyAppointed => Get(nameof(ConceptIsAlreadyAppointed));
    public static string ConceptIsNotAppointed => Get(nameof(ConceptIsNotAppointed));
    public static string ConceptNotFound => Get(nameof(ConceptNotFound));
    public static string ConfigurationLoadingError => Get(nameof(ConfigurationLoadingError));
    public static string CreateAllPartSizesElementError => Get(nameof(CreateAllPartSizesElementError));
    public static string CreatingDuplicatesIsNotAllowed => Get(nameof(CreatingDuplicatesIsNotAllowed));
    public static string DataNotFound => Get(nameof(DataNotFound));
    public static string DeleteAccessDenied => Get(nameof(DeleteAccessDenied));
    public static string EnumItemCannotBeDeleted => Get(nameof(EnumItemCannotBeDeleted));
    public static string ExternalAuthorizationEnabled => Get(nameof(ExternalAuthorizationEnabled));
    public static string FailedToGetPublicKey => Get(nameof(FailedToGetPublicKey));
    public static string FileNotFound => Get(nameof(FileNotFound));
    public static string IdentifierDoesNotClassificationBelongToTheObject => Get(nameof(IdentifierDoesNotClassificationBelongToTheObject));
    public static string IncorrectPropDefGroupOwner => Get(nameof(IncorrectPropDefGroupOwner));
    public static string IncorrectPropertyDefinitionType => Get(nameof(IncorrectPropertyDefinitionType));
    public static string IncorrectTicketType => Get(nameof(IncorrectTicketType));
    public static string IncorrectType => Get(nameof(IncorrectType));
    public static string InternalServerError => Get(nameof(InternalServerError));
    public static string InvalidComparingOperation => Get(nameof(InvalidComparingOperation));
    public static string InvalidGuidString => Get(nameof(InvalidGuidString));
    public static string InvalidHttpContext => Get(nameof(InvalidHttpContext));
    public static string InvalidIdentifier => Get(nameof(InvalidIdentifier));
    public static string InvalidObjectType => Get(nameof(InvalidObjectType));
    public static string InvalidStorageId => Get(nameof(InvalidStorageId));
    public static string InvalidTypeNotFound => Get(nameof(InvalidTypeNotFound));
    public static string InvalidValueReference => Get(nameof(InvalidValueReference));
    public static string LoginCannotBeEmpty => Get(nameof(LoginCannotBeEmpty));
    public static string LowRights => Get(nameof(LowRights));
    public static string NotFound => Get(nameof(NotFound));
    public static string NotLocateableObject => Get(nameof(NotLocateableObject));
    public static string ObjectNotFound => Get(nameof(ObjectNotFound));
    public static string ObtainingPublicKey => Get(nameof(ObtainingPublicKey));
    public static string OneOrMoreObjectsMissingConcept => Get(nameof(OneOrMoreObjectsMissingConcept));
    public static string PasswordCannotBeEmpty => Get(nameof(PasswordCannotBeEmpty));
    public static string PasswordIsEmpty => Get(nameof(PasswordIsEmpty));
    public static string PolynomAppsDirectoryNotExist => Get(nameof(PolynomAppsDirectoryNotExist));
    public static string PropertyDefinitionIdentifierEmpty => Get(nameof(PropertyDefinitionIdentifierEmpty));
    public static string PropertyDefinitionLengthExceed => Get(nameof(PropertyDefinitionLengthExceed));
    public static string PropertyDefinitionTypeChangeError => Get(nameof(PropertyDefinitionTypeChangeError));
    public static string PropertyQualifierCannotBeAdded => Get(nameof(PropertyQualifierCannotBeAdded));
    public static string PropertyQualifierCannotBeDeleted => Get(nameof(PropertyQualifierCannotBeDeleted));
    public static string PublicKeyHasBeenSuccessfullyReceived => Get(nameof(PublicKeyHasBeenSuccessfullyReceived));
    public static string ReferenceNotFound => Get(nameof(ReferenceNotFound));
    public static string Required => Get(nameof(Required));
    public static string RoleNotFound => Get(nameof(RoleNotFound));
    public static string ServerIdentifierDoesNotMatchTheIdentifierFromCurrentProductsKit => Get(nameof(ServerIdentifierDoesNotMatchTheIdentifierFromCurrentProductsKit));
    public static string SessionDefinitionNotFound => Get(nameof(SessionDefinitionNotFound));
    public static string SessionNotFound => Get(nameof(SessionNotFound));
    public static string SessionTerminated => Get(nameof(SessionTerminated));
    public static string SessionTerminatedError => Get(nameof(SessionTerminatedError));
    public static string StorageIdCannotBeEmpty => Get(nameof(StorageIdCannotBeEmpty));
    public static string StructureItemNotFound => Get(nameof(StructureItemNotFound));
    public static string TableColumnDefinitionList => Get(nameof(TableColumnDefinitionList));
    public static string TablePropertyEvaluation => Get(nameof(TablePropertyEvaluation));
    public static string UpdateIsRestricted => Get(nameof(UpdateIsRestricted));
    public static string UserIsNotAdministrator => Get(nameof(UserIsNotAdministrator));
    public static string UserNameIsEmpty => Get(nameof(UserNameIsEmpty));
    public static string UserNotUnauthorized => Get(nameof(UserNotUnauthorized));
    public static string WriteDocumentAccessDenied => Get(nameof(WriteDocumentAccessDenied));
    public static string WriteStandardSpecificationsAccessDenied => Get(nameof(WriteStandardSpecificationsAccessDenied));
    public static string WrongFormula => Get(nameof(WrongFormula));
    public static string WrongValue => Get(nameof(WrongValue));
    public static string resx => Get(nameof(resx));
}
