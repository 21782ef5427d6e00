using System;


using Common;

namespace Prirodor.Libraries.Projects
{
	/// <summary>
	/// Use this attribute in a settings class to mark a property as being a password.
	/// </summary>
	[AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
	public sealed class PasswordAttribute : Attribute
	{
	}
}
