// Stand-in for the catalogue engine: a user. Not the real engine.
using Welletec.Polynom.Common.Security;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Security;

namespace Welletec.Polynom.Wrapper.Security.Extensions.Model
{
    public interface IUser : ISecurityAccessSubject
    {
        string AdditionalInfo { get; set; }

        IModelCollection<IRole> AllRoles { get; }

        string DisplayName { get; }

        string Email { get; set; }

        string FirstName { get; set; }

        string FullName { get; }

        bool HasPhoto { get; }

        string Im { get; set; }

        bool IsAdministrator { get; set; }

        bool IsWindowsAutorization { get; }

        string LastName { get; set; }

        string Login { get; }

        IUserOptions Options { get; }

        byte[] PasswordHash { get; }

        int PasswordAlgorithm { get; }

        int PasswordIterationsCount { get; }

        byte[] PasswordSalt { get; }

        string Patronymic { get; set; }

        string Phone { get; set; }

        byte[] Photo { get; set; }

        IModelCollection<IPosition> Positions { get; }

        void RestorePasswordFromSqlServer();

        IModelCollection<IRole> Roles { get; }

        void SetPassword(PasswordHash passwordHash);

        string ShortDisplayName { get; }

        UserStatus Status { get; set; }

        string Web { get; set; }
    }
}
