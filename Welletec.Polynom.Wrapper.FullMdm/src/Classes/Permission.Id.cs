namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
    internal partial class Permission
    {
        /// <summary>
        /// The wrapped permission in its role of an object with an id.
        /// </summary>
        public Welletec.Polynom.Wrapper.Common.Extensions.Model.IAbleToHaveId WrapperAbleToHaveId => (Welletec.Polynom.Wrapper.Common.Extensions.Model.IAbleToHaveId)WrapperPermission;
    }
}
