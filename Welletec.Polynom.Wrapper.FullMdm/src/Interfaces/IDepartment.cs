/*
 * Declares the department contract for code generation. It has settable phone and web attributes,
 * a read-only parent role, and collections of positions and sub-departments. It also declares
 * operations to create child items and to relocate the department. CanMoveTo and MoveTo take the
 * same IDepartmentOwner type, so a caller can test a destination before calling the move, which is
 * tagged unsafe.
 */
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.Security.Extensions.Model;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using System;

namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    public interface IDepartment : ISecurityElement, IDeleteableApiObject, IDepartmentOwner, IAbleToHaveId, IAbleToHaveChangeableName, IAbleToHaveName
    {
        [MetaMemberType(MemberTypes.Attribute)]
        string Phone { get; set; }
        [MetaMemberType(MemberTypes.Attribute)]
        string Web { get; set; }
        [MetaMemberType(MemberTypes.Role)]
        IDepartment? SuperDepartment { get; }
        IModelCollection<IPosition> Positions { get; }
        IModelCollection<IDepartment> SubDepartments { get; }
        Security.Extensions.Model.IDepartment WrapperDepartment { get; }

        /// <summary>
        /// Only name is required. Code, description, phone, web and id default to null when
        /// omitted.
        /// </summary>
        IDepartment CreateSubDepartment(string name, string? code = null, string? description = null, string? phone = null, string? web = null, Guid? id = null);
        bool CanMoveTo(IDepartmentOwner destinationDepartmentOwner);
        [MetaOperationOptions(OperationOptions.Unsafe)]
        void MoveTo(IDepartmentOwner destinationDepartmentOwner);

        IPosition CreatePosition(string name, Guid? id = null);
    }
}
