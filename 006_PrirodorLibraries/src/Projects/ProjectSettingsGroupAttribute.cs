using System;

namespace Prirodor.Libraries.Projects
{
	/// <summary>
	/// Describes the <see cref="ProjectSettingsGroup"/> to which a <see cref="ProjectSettings"/> property belongs.
	/// </summary>
	[AttributeUsage(AttributeTargets.Property)]
	public class ProjectSettingsGroupAttribute : Attribute
	{
		private readonly ProjectSettingsGroup _Group;

		/// <summary>
		/// Returns the <see cref="ProjectSettingsGroup"/>.
		/// </summary>
		public ProjectSettingsGroup Group { get { return _Group; } }

		/// <summary>
		/// Creates a new <see cref="ProjectSettingsGroupAttribute"/>. 
		/// </summary>
		/// <param name="group">The <see cref="ProjectSettingsGroup"/> to which a <see cref="ProjectSettings"/> property belongs.</param>
		/// <exception cref="ArgumentOutOfRangeException" />
		public ProjectSettingsGroupAttribute(ProjectSettingsGroup group)
		{
			// None cannot serve as a real group. Because attribute arguments are only checked when
			// the attribute is instantiated through reflection, a bad value compiles and throws
			// only when the attribute is read.
			if (group == ProjectSettingsGroup.None)
				throw new ArgumentOutOfRangeException("group");
			_Group = group;
		}
	}
}
