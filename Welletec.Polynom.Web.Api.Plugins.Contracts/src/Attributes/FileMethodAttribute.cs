/*
 * Abstract base for method attributes that record a file method type and an I/O direction. Each
 * subclass fixes both values through this constructor.
 */
using System;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Attributes.Types;

namespace Welletec.Polynom.Web.Api.Plugins.Contracts.Attributes
{
    /// <summary>
    /// AllowMultiple lets one method carry several file attributes at once.
    /// </summary>
    [AttributeUsage( AttributeTargets.Method, AllowMultiple = true )]
	public abstract class FileMethodAttribute : Attribute
	{
		public FileMethodAttribute( FileMethodTypes methodType, FileMethodIOTypes ioType )
		{
			this.MethodType = methodType;
		    this.IoType = ioType;
		}

	    public FileMethodTypes MethodType { get; set; }

	    public FileMethodIOTypes IoType { get; set; }
	}
}
