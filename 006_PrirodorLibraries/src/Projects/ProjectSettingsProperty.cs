using System;

using System.Reflection;

using Common;
using System.Resources;
using System.ComponentModel;

namespace Prirodor.Libraries.Projects
{
	/// <summary>
	/// Contains information about a <see cref="ProjectSettings"/> property.
	/// </summary>
	public class ProjectSettingsProperty : INotifyPropertyChanged
	{
		private readonly PropertyInfo _Property;
		/// <summary>
		/// The <see cref="PropertyInfo"/>.
		/// </summary>
		public PropertyInfo Property { get { return _Property; } }

		private readonly string _DisplayName;
		/// <summary>
		/// The display name.
		/// </summary>
		public string DisplayName { get { return _DisplayName; } }

		private readonly string _PropertyName;
		/// <summary>
		/// The property name.
		/// </summary>
		public string PropertyName { get { return _PropertyName; } }

		private readonly ProjectSettingsGroup _Group;
		/// <summary>
		/// The <see cref="ProjectSettingsGroup"/>.
		/// </summary>
		public ProjectSettingsGroup Group { get { return _Group; } }

		private readonly string _XmlName;
		/// <summary>
		/// The property name in Xml format.
		/// </summary>
		public string XmlName { get { return _XmlName; } }

		private readonly bool _IsPassword;
		/// <summary>
		/// True if it's a password property.
		/// </summary>
		public bool IsPassword { get { return _IsPassword; } }

		/// <summary>
		/// Occurs when a property value is changed.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Creates a new <see cref="ProjectSettingsProperty"/>.
		/// </summary>
		/// <param name="property">The <see cref="PropertyInfo"/>.</param>
		/// <param name="propertyName">The property name.</param>
		/// <param name="displayName">The display name.</param>
		/// <param name="group">The <see cref="ProjectSettingsGroup"/>. Cannot be <see cref="ProjectSettingsGroup.None"/>.</param>
		/// <param name="xmlName">The name of the XML element (not xmlns:key).</param>
		/// <param name="isPassword">True if it's a password property.</param>
		/// <exception cref="ArgumentNullException" />
		/// <exception cref="ArgumentNullOrWhiteSpaceException" />
		/// <exception cref="ArgumentOutOfRangeException" />
		public ProjectSettingsProperty(PropertyInfo property, string propertyName, string displayName, ProjectSettingsGroup group, string xmlName, bool isPassword)
		{
			// Every argument is checked before any field is set, so a failed construction never
			// leaves a partly filled object.
			if (property == null)
				throw new ArgumentNullException("property");
			if (string.IsNullOrWhiteSpace(propertyName))
				throw new ArgumentNullOrWhiteSpaceException("propertyName");
			if (string.IsNullOrWhiteSpace(displayName))
				throw new ArgumentNullOrWhiteSpaceException("displayName");
			// None is rejected here as in ProjectSettingsGroupAttribute, so every instance belongs
			// to a real group.
			if (group == ProjectSettingsGroup.None)
				throw new ArgumentOutOfRangeException("group");
			if (string.IsNullOrWhiteSpace(xmlName))
				throw new ArgumentNullOrWhiteSpaceException("xmlName");

			// All fields are readonly and set only here, so nothing in this class ever raises
			// PropertyChanged.
			_Property = property;
			_PropertyName = propertyName;
			_DisplayName = displayName;
			_Group = group;
			_XmlName = xmlName;
			// The password flag is taken as given and not read from PasswordAttribute on the
			// property; the caller must keep the two in agreement.
			_IsPassword = isPassword;
		}

		/// <summary>
		/// Returns a string that represents the current object.
		/// </summary>
		public override string ToString()
		{
			// Returns the code name rather than the display name, for example "WebServerSettings"
			// rather than "Web Server Settings".
			return PropertyName;
		}
	}
}
