namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
    /// <summary>
    ///     Информация о пользителе в Sql-сервере.
    /// </summary>
    public class UserFromSqlData
    {
        #region Constructors

        /// <summary>
        /// Holds the user name and login mode as read from the database server; both are fixed once
        /// constructed.
        /// </summary>
        public UserFromSqlData(string name, bool isWindowsAutorization)
        {
            Name = name;
            IsWindowsAutorization = isWindowsAutorization;
        }

        #endregion

        #region Properties

        /// <summary>
        ///     Имя пользователя в Sql-сервере.
        /// </summary>
        public string Name { get; }

        /// <summary>
        ///     Используется ли для входа в Sql-сервер Windows-аутентификация.
        /// </summary>
        public bool IsWindowsAutorization { get; }

        #endregion
    }
}
