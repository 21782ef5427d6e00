using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Diagnostics.CodeAnalysis;

using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using System.Xml.Serialization;
using Prirodor.API;
using Prirodor.API.Export;
using Prirodor.Libraries.Analysis;
using Prirodor.Libraries.Projects;
using Prirodor.Libraries.SEO;
using Common;
using Common.Res;

namespace Prirodor.Libraries.Content
{

	/// <summary>
	/// Excludes an output of a tag from the content taken into account in <see cref="SpellcheckAspect"/>.
	/// </summary>
	public sealed class SpellCheckTagExclusion : AChangeTracker, INotifyPropertyChanged, IDataErrorInfo, ICloneable<SpellCheckTagExclusion>, IExportable
	{

		#region Fields

		#region String

		private string definition;
		private string tag;
		private string attribute;
		#endregion

		#region Value Type

		private bool isValid;
		private bool hasAttribute;

		#endregion

		#endregion

		#region Properties

		#region Public

		#region String

		/// <summary>
		/// Gets / sets the definition.
		/// </summary>
		/// <value>The definition.</value>
		[ExportProperty(Identifier = "definition")]
		[XmlText
		, Display(Name = nameof(CommonResources.SpellCheckTagExclusion_Definition), ResourceType = typeof(CommonResources))]
		public string Definition
		{
			get => this.definition;
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				if (value != this.definition)
				{
					this.TrackChange(this.definition, value, nameof(this.Definition));
					this.definition = value;
					this.OnPropertyChanged(nameof(this.Definition));
					// Parse runs after the change is tracked and announced, so listeners of
					// Definition see the new text while IsValid, Tag, Attribute and HasAttribute
					// still hold values from the previous definition.
					this.Parse();
				}
			}
		}

		#endregion

		#region Value Type

		/// <summary>
		/// Gets if the <see cref="Definition"/> is valid.
		/// </summary>
		/// <value><c>true</c> if this instance is valid; otherwise, <c>false</c>.</value>
		[XmlIgnore]
		public bool IsValid
		{
			get => this.isValid;
			protected set
			{
				if (value != this.isValid)
				{
					this.TrackChange(this.isValid, value, nameof(this.IsValid));
					this.isValid = value;
					this.OnPropertyChanged(nameof(this.IsValid));
				}
			}
		}

		#endregion

		#region String

		/// <summary>
		/// Gets the tag <see cref="SpellCheckTagExclusion"/> should exclude from spellchecking.
		/// </summary>
		/// <value>The tag.</value>
		[XmlIgnore]
		public string Tag
		{
			get => this.tag;
			private set
			{
				if (value != this.tag)
				{
					this.TrackChange(this.tag, value, nameof(this.Tag));
					this.tag = value;
					this.OnPropertyChanged(nameof(this.Tag));
				}
			}
		}

		/// <summary>
		/// Gets the attribute <see cref="SpellCheckTagExclusion"/> should exclude from spellchecking.
		/// </summary>
		/// <value>The attribute.</value>
		[XmlIgnore]
		public string Attribute
		{
			get => this.attribute;
			private set
			{
				if (value != this.attribute)
				{
					this.TrackChange(this.attribute, value, nameof(this.Attribute));
					this.attribute = value;
					this.OnPropertyChanged(nameof(this.Attribute));
				}
			}
		}

		/// <summary>
		/// Gets <see cref="SpellCheckTagExclusion"/> has been defined with an attribute.
		/// </summary>
		/// <value><c>true</c> if it has an attribute; otherwise, <c>false</c>.</value>
		[XmlIgnore]
		public bool HasAttribute
		{
			get => this.hasAttribute;
			private set
			{
				if (value != this.hasAttribute)
				{
					this.TrackChange(this.hasAttribute, value, nameof(this.HasAttribute));
					this.hasAttribute = value;
					this.OnPropertyChanged(nameof(this.HasAttribute));
				}
			}
		}
		#endregion

		#region Reference


		/// <summary>
		/// Gets the error for a property.
		/// </summary>
		/// <param name="columnName">The column name.</param>
		/// <returns>The error.</returns>
		[XmlIgnore]
		[SuppressMessage("Usage", "SA1313:Parameter names should begin with lower-case letter", Justification = "Reviewed.")]
		public string this[string columnName]
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// Only Definition is validated; every other column reports no error.
				if (columnName == ReflectionHelper.GetPropertyName(() => this.Definition))
				{
					// A missing definition is reported before validity, so empty text shows the
					// missing message and not the invalid one.
					if (string.IsNullOrEmpty(this.Definition))
					{
						return CommonResources.DataExtractionDefinition_Error_DefinitionMissing;
					}

					if (!this.IsValid)
					{
						return CommonResources.DataExtractionDefinition_Error_DefinitionNotValid;
					}
				}

				return null;
			}
		}

		/// <summary>
		/// Gets an error message indicating what is wrong with this object.
		/// </summary>
		/// <returns>An error message indicating what is wrong with this object.</returns>
		[XmlIgnore]
		public string Error
			=> null;

		#endregion

		#endregion

		#endregion

		#region Events

		/// <summary>
		/// Occurs when a property value changes.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Gets raised when the has attribute value changed.
		/// </summary>
		public event EventHandler HasAttributeChanged;

		#endregion

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="SpellCheckTagExclusion"/> class.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public SpellCheckTagExclusion()
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="SpellCheckTagExclusion"/> class.
		/// </summary>
		/// <param name="definition">The definition.</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public SpellCheckTagExclusion(string definition)
		{
			// Going through the setter makes the constructor parse and track the initial value;
			// the field starts as null, so a null argument skips Parse and leaves IsValid false.
			this.Definition = definition;
		}

		#endregion

		#region Methods

		#region Public

		#region Object

		/// <summary>
		/// Clones this instance.
		/// </summary>
		/// <returns>The clone.</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public SpellCheckTagExclusion Clone()
		{
			var result = (SpellCheckTagExclusion)this.MemberwiseClone();
			// MemberwiseClone copies the event delegates too, so the clone drops them to stop
			// edits on it from notifying the original's listeners.
			result.UnhookSubscribers();
			return result;
		}


		/// <summary>
		/// Returns a <see cref="System.String" /> that represents this instance.
		/// </summary>
		/// <returns>A <see cref="System.String" /> that represents this instance.</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override string ToString()
			=> this.Definition;

		[SuppressMessage("ReSharper", "NonReadonlyMemberInGetHashCode", Justification = "Reviewed.")]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override bool Equals(object obj)
		{
			// Comparing exact runtime types keeps equality symmetric.
			if (obj == null || this.GetType() != obj.GetType())
			{
				return false;
			}

			var other = (SpellCheckTagExclusion)obj;
			// Equality rests on Definition alone, matching GetHashCode; changing Definition while
			// the instance sits in a hash set or dictionary key loses it.
			return this.Definition == other.Definition;
		}

		[SuppressMessage("ReSharper", "NonReadonlyMemberInGetHashCode", Justification = "Reviewed.")]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override int GetHashCode()
			=> ReflectionHelper.GetHashCodeSafe((this.Definition ?? string.Empty));

		#endregion

		#endregion

		#region Internal

		/// <summary>
		/// Determines whether this instance is match the specified <see cref="TagText" />.
		/// </summary>
		/// <param name="tagText">The tag text.</param>
		/// <returns><c>true</c> if the specified tag text is match; otherwise, <c>false</c>.</returns>
		/// <exception cref="System.ArgumentNullException">tagText.</exception>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal bool IsMatch(TagText tagText)
		{
			if (tagText == null)
			{
				throw new ArgumentNullException(nameof(tagText));
			}

			// A null or empty Tag matches any tag name, but the attribute must always match, so a
			// definition with only a tag matches text whose attribute equals the stored Attribute,
			// which is empty after a tag-only parse.
			return (string.IsNullOrEmpty(this.Tag) || string.Equals(tagText.TagName, this.Tag, StringComparison.OrdinalIgnoreCase))
				&& string.Equals(tagText.Attribute, this.Attribute, StringComparison.InvariantCultureIgnoreCase);
		}

		#endregion

		#region Private

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void Parse()
		{
			// Null is read as empty text, so clearing Definition re-parses instead of throwing.
			Match m = AnalysisHelper.TagAttributeRegex.Match(this.Definition ?? string.Empty);
			// Valid only when the regex matches and captures at least a tag or an attribute, so a
			// match of empty text with neither group still counts as invalid.
			this.IsValid = m.Success && (m.Groups["tag"].Success || m.Groups["attribute"].Success);
			this.HasAttribute = m.Success && m.Groups["attribute"].Success;
			// Tag and Attribute are set from the groups even on failure, where Value is the empty
			// string, so an invalid definition leaves both empty instead of keeping stale values.
			this.Tag = m.Groups["tag"].Value;
			this.Attribute = m.Groups["attribute"].Value;
		}

		/// <summary>
		/// Removes all subscribers from the events of this instance.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void UnhookSubscribers()
		{
			PropertyChangedEventHandler propertyChangedHandlers = this.PropertyChanged;
			if (propertyChangedHandlers != null)
			{
				// Removing the whole multicast delegate empties the invocation list, since a
				// combined delegate removes as one unit.
				this.PropertyChanged -= propertyChangedHandlers;
			}

			EventHandler hasAttributeChangedHandlers = this.HasAttributeChanged;
			if (hasAttributeChangedHandlers != null)
			{
				this.HasAttributeChanged -= hasAttributeChangedHandlers;
			}
		}

		/// <summary>
		/// Raises the <see cref="PropertyChanged"/> event.
		/// </summary>
		/// <param name="propertyName">The name of the changed property.</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnPropertyChanged([CallerMemberName] string propertyName = null)
		{
			this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
		}

		#endregion

		#endregion
	}
}
