using System;
using System.Linq;
using Welletec.Polynom.Common;
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Engine.Common.Interfaces;
using Welletec.Polynom.Wrapper.Common;
using Welletec.Polynom.Wrapper.Common.Exceptions;
using Welletec.Polynom.Wrapper.Common.Extensions;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Wrapper.Security.Extensions.Model;

namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{
    /// <summary>
    /// Пользователь
    /// </summary>
    /// <example>
    /// 
    /// Пример 1: Перебор свойств пользователя
    /// 
    /// using System;
    /// using Welletec.Polynom.Wrapper.FullMdm.Attributes;
    /// using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
    /// using Welletec.Polynom.Wrapper.Implementation.Extensions;
    /// using Welletec.Polynom.Wrapper.Common.Helpers.Logging;
    /// using Welletec.Polynom.Common;
    /// 
    /// namespace Samples
    /// {
    ///     class Program
    ///     {
    ///         // Перебор свойств сущности Пользователь
    ///         static void UserTest(int mdmId)
    ///         {
    ///             IServerConnection serverConnection = null;
    ///             try
    ///             {
    ///                 // Устанавливаем соединение
    ///                 serverConnection = ServerConnectionFactoryImpl.Instance.GetWindowsConnection(mdmId);
    ///                 // Получаем сущность Административная настройка пользователя
    ///                 IUser User = myServer.WrapperStorage.User ;
    /// 
    ///                 Console.WriteLine("======User=====");
    ///                 Console.WriteLine("======Атрибуты======");
    ///                 Console.WriteLine(string.Format("id: {0}, Код: {1}, Имя: {2}", User.Id, User.Name, User.DisplayName));
    ///                 
    ///                 Console.WriteLine("======Свойства типа Атрибут======");
    ///                 Console.WriteLine(string.Format("FirstName: {0}", User.FirstName));
    ///                 Console.WriteLine(string.Format("Patronynmic: {0}", User.Patronymic));
    ///                 Console.WriteLine(string.Format("LastName: {0}", User.LastName));
    ///                 Console.WriteLine(string.Format("DisplayName: {0}", User.DisplayName));
    ///                 Console.WriteLine(string.Format("Full Name: {0}", User.FullName));
    ///                 Console.WriteLine(string.Format("ShortDisplayName: {0}", User.ShortDisplayName));
    ///                 Console.WriteLine(string.Format("Im: {0}", User.Im));
    ///                 Console.WriteLine(string.Format("Login: {0}", User.Login));
    ///                 Console.WriteLine(string.Format("Phone: {0}", User.Phone));
    ///                 Console.WriteLine(string.Format("AdditionalInfo: {0}", User.AdditionalInfo));
    ///                 Console.WriteLine(string.Format("IsAdministrator: {0}", User.IsAdministrator));
    ///                 Console.WriteLine(string.Format("IsWindowsAutorization: {0}", User.IsWindowsAutorization));
    ///                 Console.WriteLine(string.Format("HasPhoto: {0}", User.HasPhoto));
    ///                                                            
    ///                 Console.WriteLine(string.Format("Status: {0}", User.Status));
    ///                 Console.WriteLine(string.Format("Email: {0}", User.Email));          
    ///                 Console.WriteLine(string.Format("Web: {0}", User.Web));          
    ///                 Console.WriteLine(string.Format("Code: {0}", User.Code));          
    ///                 Console.WriteLine(string.Format("ExternalId: {0}", User.ExternalId));          
    ///                 Console.WriteLine(string.Format("Description: {0}", User.Description));
    /// 
    ///                 Console.WriteLine("======Свойства типа Роль======");
    ///                 Console.WriteLine(string.Format("Role: {0}", User.Options));
    ///                
    ///                 Console.WriteLine("======Роли========");
    ///                 if(User.Roles == null || User.Roles.Count == 0)
    ///                 Console.WriteLine("Роли отсутствуют") ;
    ///                 else
    ///                    foreach (IRole role in User.Roles)
    ///                    {
    ///                            Console.WriteLine(string.Format("id {0}, role {1}", role.Id, role.Name));
    ///                    }
    ///                 
    /// 
    ///                 Console.WriteLine("======Все Роли========");
    ///                 if(User.AllRoles == null || User.AllRoles.Count == 0)
    ///                    Console.WriteLine("Роли отсутствуют");
    ///                 else
    ///                    foreach (IRole role in User.AllRoles)
    ///                    {
    ///                            Console.WriteLine(string.Format("id {0}, role {1}", role.Id, role.Name));
    ///                        }
    /// 
    ///                 Console.WriteLine("======Должности========");
    ///                 if(User.Positions == null || User.Positions.Count == 0)
    ///                     Console.WriteLine("Должности отсутствуют");
    ///                 else
    ///                        foreach (IPosition position in User.Positions)
    ///                            {
    ///                                Console.WriteLine(string.Format("id {0}, Tost {1}", position.Id, position.DisplayName));
    ///                            }
    /// 
    /// 
    ///                                               
    ///             }
    ///             catch (Exception ex)
    ///             {
    ///                 throw;
    ///             }
    ///         }
    /// 
    ///         static void Main(string[] args)
    ///         {
    ///             // Запуск примера
    ///             UserTest(98);
    ///         }
    ///     }
    /// }
    /// 
    /// ------------------------------------
    /// Пример 2: Добавление и удаление ролей у пользователя и добавление должности пользователя
    /// using System;
    /// using Welletec.Polynom.Wrapper.FullMdm.Attributes;
    /// using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
    /// using Welletec.Polynom.Wrapper.Implementation.Extensions;
    /// using Welletec.Polynom.Wrapper.Common.Helpers.Logging;
    /// using Welletec.Polynom.Common;
    /// 
    /// namespace Samples
    /// {
    ///     class Program
    ///     {
    ///         static void UserExample(int mdmId)
    ///         {
    ///             IServerConnection serverConnection = null;
    ///             try
    ///             {
    ///                 // Устанавливаем соединение
    ///                 serverConnection = ServerConnectionFactoryImpl.Instance.GetWindowsConnection(mdmId);
    ///                 // Получаем сущность Административная настройка пользователя
    ///                 IUser User = myServer.WrapperStorage.User ;
    ///                 
    ///                 // Выводим на консоль список ролей  
    ///                 Console.WriteLine("======Роли========");
    ///                 if(User.Roles == null || User.Roles.Count == 0)
    ///                 Console.WriteLine("Роли отсутствуют") ;
    ///                 else
    ///                 foreach (IRole role in User.Roles)
    ///                 {
    ///                    Console.WriteLine(string.Format("id {0}, role {1}", role.Id, role.Name));
    ///                 }
    ///                 
    ///                 // Выводим на консоль все роли (можно искать по строке)
    ///                 Console.WriteLine("======Все Роли========");
    ///                 if(User.AllRoles == null || User.AllRoles.Count == 0)
    ///                    Console.WriteLine("Роли отсутствуют");
    ///                 else
    ///                    foreach (IRole role in User.AllRoles)
    ///                    {
    ///                          Console.WriteLine(string.Format("id {0}, role {1}", role.Id, role.Name));
    ///                    }
    /// 
    ///                IModelCollection<IRole> roles =  User.AllRoles;
    ///                //Проверяем есть ли роль с указанным именем 
    ///                if(roles.Exists(role => role.Name.Contains("Администраторы")))
    ///                   Console.WriteLine("Есть роль с условием");
    ///                else 
    ///                //Добавляем новую роль по условию
    ///                {
    ///                  Console.WriteLine("Нет роли с условием!");
    ///                  // Вытаскиваем роль по имени
    ///                  IRole role = roles.LookupForExisting(role => role.Name.Equals("Администраторы системы")) ;
    ///                  Console.WriteLine("Добавляем роль Администраторы системы пользователю");
    ///                  // назначем пользователю роль
    ///                  User.AddRole(role);
    /// 
    ///                 }
    ///                 
    ///                 Console.WriteLine("Роли пользователя");
    ///                 if(User.Roles == null || User.Roles.Count == 0)
    ///                   Console.WriteLine("Роли отсутствуют") ;
    ///                 else
    ///                   foreach (IRole role in User.Roles)
    ///                   {
    ///                     Console.WriteLine(string.Format("id {0}, role {1}", role.Id, role.Name));
    ///                   }
    /// 
    ///                 // удаление последней роли
    ///                 uint count = (uint)User.Roles.Count;
    ///                 IRole lastrole = User.Roles.Item[count];
    ///                 User.RemoveRole(lastrole);
    /// 
    ///                 // Выводим на консоль список должностей
    ///                 Console.WriteLine("======Должности========");
    ///                 if(User.Positions == null || User.Positions.Count == 0)
    ///                    Console.WriteLine("Должности отсутствуют");
    ///                 else
    ///                        foreach (IPosition position in User.Positions)
    ///                            {
    ///                                Console.WriteLine(string.Format("id {0}, Tost {1}", position.Id, position.DisplayName));
    ///                            }
    /// 
    /// 
    ///                 // перебираем все должности пользователя
    ///                 foreach (IPosition position in User.Positions)
    ///                 {
    ///                     // добавляем новый объем данных (отношений между объектами сущностей) типа Должность
    ///                     position.Position = position.CreateExtension();
    ///                 }
    /// 
    ///                 // Выводим на консоль список должностей
    ///                 Console.WriteLine("======Должности========");
    ///                 if(User.Positions == null || User.Positions.Count == 0)
    ///                    Console.WriteLine("Должности отсутствуют");
    ///                 else
    ///                        foreach (IPosition position in User.Positions)
    ///                            {
    ///                                Console.WriteLine(string.Format("id {0}, Tost {1}", position.Id, position.DisplayName));
    ///                            }                   
    /// 
    ///             }
    ///             catch (Exception ex)
    ///             {
    ///                 throw;
    ///             }
    ///         }
    /// 
    ///         static void Main(string[] args)
    ///         {
    ///             // Запуск примера
    ///             UserExample(98);
    ///         }
    ///     }
    /// }
    /// 
    /// </example>
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    public interface IUser : ISecurityAccessSubject, IToastOwner, IDeleteableApiObject
    {
        #region string FirstName

        /// <summary>
        /// Возвращает или задает имя пользователя
        /// </summary>
        [MetaMemberType(MemberTypes.Attribute)]
        string FirstName { get; set; }

        #endregion

        #region string Patronymic

        /// <summary>
        /// Возвращает или задает отчество пользователя
        /// </summary>
        [MetaMemberType(MemberTypes.Attribute)]
        string Patronymic { get; set; }

        #endregion

        #region string LastName

        /// <summary>
        /// Возвращает или задает фамилию пользователя =
        /// </summary>
        [MetaMemberType(MemberTypes.Attribute)]
        string LastName { get; set; }

        #endregion

        #region bool IsAdministrator

        /// <summary>
        /// Свойство показывает или пользователь Администратор
        /// </summary>
        [MetaMemberType(MemberTypes.Attribute)]
        bool IsAdministrator { get; set; }

        #endregion

        #region string Email

        /// <summary>
        /// Возвращает или задает электронную почту
        /// </summary>
        [MetaMemberType(MemberTypes.Attribute)]
        string Email { get; set; }

        #endregion

        #region string FullName
        /// <summary>
        /// Возвращает имя пользователя как ФИО 
        /// </summary>
        [MetaMemberType(MemberTypes.Attribute)]
        string FullName { get; }
        #endregion

        #region string DisplayName
        /// <summary>
        /// Возвращает имя пользователя как ФИО
        /// </summary>
        [MetaMemberType(MemberTypes.DerivedAttribute)]
        string DisplayName { get; }
        #endregion

        #region string ShortDisplayName
        /// <summary>
        /// Возвращает сокращенное имя пользователя как Ф.И.О
        /// </summary>
        [MetaMemberType(MemberTypes.DerivedAttribute)]
        string ShortDisplayName { get; }
        #endregion

        #region string Im

        /// <summary>
        /// Возвращает или задает имя пользователя
        /// </summary>
        [MetaMemberType(MemberTypes.Attribute)]
        string Im { get; set; }

        #endregion

        #region string Login

        /// <summary>
        /// Возвращает или задает логин пользователя
        /// </summary>
        [MetaMemberType(MemberTypes.Attribute)]
        string Login { get; }

        #endregion

        #region bool IsWindowsAutorization

        /// <summary>
        /// Возвращает истину, если текущий пользователь авторизуется через Windows
        /// иначе возвращает ложь
        /// </summary>
        bool IsWindowsAutorization { get; }

        #endregion

        #region string Phone

        /// <summary>
        /// Возвращает или задает телефон пользователя
        /// </summary>
        [MetaMemberType(MemberTypes.Attribute)]

        string Phone { get; set; }

        #endregion

        #region byte[] Photo

        /// <summary>
        /// Возвращает или задает фотографию пользователя
        /// </summary>
        [MetaMemberType(MemberTypes.Attribute)]
        byte[] Photo { get; set; }

        #endregion

        #region bool HasPhoto

        /// <summary>
        /// Возвращает наличие фотографии пользователя
        /// </summary>
        [MetaMemberType(MemberTypes.Attribute)]
        bool HasPhoto { get; }

        #endregion

        #region string AdditionalInfo

        /// <summary>
        /// Возвращает или задает дополнительную информацию
        /// </summary>
        [MetaMemberType(MemberTypes.Attribute)]
        string AdditionalInfo { get; set; }

        #endregion

        #region string Web

        /// <summary>
        /// Возвращает или задает информацию номере web-pager
        /// </summary>
        [MetaMemberType(MemberTypes.Attribute)]
        string Web { get; set; }

        #endregion

        #region IUserOptions Options

        /// <summary>
        /// Административные настройки пользователя
        /// </summary>
        [MetaMemberType(MemberTypes.Role)]
        IUserOptions Options { get; }

        #endregion

        #region IModelCollection<IRole> Roles

        /// <summary>
        /// Возвращает и задает список ролей пользователя
        /// </summary>
        IModelCollection<IRole> Roles { get; }

        #endregion

        #region IModelCollection<IRole> AllRoles

        /// <summary>
        /// Возвращает все роли пользователя
        /// </summary>
        IModelCollection<IRole> AllRoles { get; }

        #endregion

        #region IModelCollection<IPosition> Positions

        /// <summary>
        /// Должности сотрудника
        /// </summary>
        IModelCollection<IPosition> Positions { get; }

        #endregion

        #region UserStatus Status
        /// <summary>
        ///  Статус пользователя
        /// </summary>
        [MetaMemberType(MemberTypes.Attribute)]
        UserStatus Status { get; set; }
        #endregion

        #region IUser WrapperUser (не требует реализации)

        /// <summary>
        /// Возвращает пользователя с использованием обертки
        /// </summary>
        Security.Extensions.Model.IUser WrapperUser { get; }

        #endregion

        #region AddUserToRole

        /// <summary>
        ///Добавить пользователя в роль
        /// </summary>
        /// <param name="role">Роль</param>
        /// <exception cref="WrapperArgumentNullException ">Невалидные значения входного параметра <paramref name="role"/>.</exception>
        [MetaOperationOptions(OperationOptions.Unsafe)]
        void AddRole(IRole role);

        #endregion

        #region RemoveRole

        /// <summary>
        /// Удалить роль у пользователя
        /// </summary>
        /// <param name="role">Роль, которую необходимо удалить </param>
        /// <returns> Возвращает <b>true<b> если роль была удалена из коллекции ролей пользователя, <b>false<b> иначе </returns>
        /// <exception cref="WrapperArgumentNullException ">Невалидные значения входного параметра <paramref name="role"/>.</exception>
        [MetaOperationOptions(OperationOptions.Unsafe)]
        bool RemoveRole(IRole role);
        #endregion

        #region AddPosition

        /// <summary>
        /// Добавление должности сотрудника
        /// </summary>
        /// <param name="position"> Добавить должность сотруднику </param>
        /// <exception cref="WrapperArgumentNullException ">Невалидное значение входного параметра <paramref name="position"/>.</exception>
        void AddPosition(IPosition position);

        #endregion

        #region RemovePosition

        /// <summary>
        /// Удаление должности сотрудника
        /// </summary>
        /// <param name="position"> Должность сотрудника</param>
        /// <returns> Возвращает <b>true<b> если должность была удалена из коллекции должностей сотрудника, иначе <b>false<b> </returns>
        /// <exception cref="WrapperArgumentNullException ">Невалидное значение входного параметра <paramref name="position"/>.</exception>

        bool RemovePosition(IPosition position);
        #endregion

        #region RestorePassword

        /// <summary> Восстановить пароль пользователя в СУБД. </summary>
        [MetaOperationOptions(OperationOptions.Unsafe)]
        void RestorePasswordFromSqlServer();

        #endregion

        #region SetPassword

        /// <summary>Сменить пароль текущего пользователя.</summary>
        /// <param name="password">Новый пароль.</param>
        /// <exception cref="WrapperArgumentNullException">Невалидный параметр <paramref name="password"/>.</exception>
        [MetaOperationOptions(OperationOptions.Unsafe)]
        void SetPassword(string password);

        #endregion
    }
}
