using System;
using Prirodor.Libraries.Interfaces;
using System.Xml;
using System.Xml.XPath;
using Prirodor.API.Export;
using Prirodor.Base;

namespace Prirodor.Libraries.Analysis
{
	/// <summary>
	/// Represents the base functionality of a page result item.
	/// </summary>
	public abstract class PageItem : IPageItem, global::System.ComponentModel.INotifyPropertyChanged
	{
		#region Public properties

		/// <summary>
		/// Gets the page that is associated with the result item.
		/// </summary>
		/// <value>The page.</value>
		[global::System.Xml.Serialization.XmlIgnore]
		public SitePage Page { get; internal set; }

		/// <summary>
		/// Gets the absolute HTTP URL of the page.
		/// </summary>
		/// <value>The page.</value>
		[ExportProperty(Identifier = "page-url")]
		[System.ComponentModel.DataAnnotations.Display(ResourceType = typeof(Common.Res.CommonResources), Name = nameof(Common.Res.CommonResources.PageItem_PageUrl))]
		[global::System.Xml.Serialization.XmlIgnore]
		public string PageUrl
		{
			get
			{
				// With no page attached the URL is empty rather than null, so exports and bindings
				// never see a null value.
				if (this.Page == null) { return String.Empty; }
				return this.Page.Url;
			}
		}
		#endregion

		#region INotifyPropertyChanged implementation

		/// <summary>
		/// Occurs when a property changes.
		/// </summary>
		public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Raises the <see cref="PropertyChanged" /> event.
		/// </summary>
		/// <param name="propertyName">The name of the property that changed.</param>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::JetBrains.Annotations.NotifyPropertyChangedInvocator]
		protected virtual void OnPropertyChanged([global::System.Runtime.CompilerServices.CallerMemberName]string propertyName = null)
		{
			// The handler is copied to a local first so a subscriber removed on another thread
			// between the null check and the call cannot cause a null reference.
			global::System.ComponentModel.PropertyChangedEventHandler h = this.PropertyChanged;
			if (h != null)
			{
				h(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
			}
		}


		/// <summary>
		/// Raises the <see cref="PropertyChanged" /> event.
		/// </summary>
		/// <param name="selectorExpression">An expression that identifies the property that changed.</param>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected virtual void OnPropertyChanged<T>(global::System.Linq.Expressions.Expression<global::System.Func<T>> selectorExpression)
		{
			// The expression form only resolves a property name and then raises the same event as
			// the string overload, so both notify in the same way.
			this.OnPropertyChanged(global::Common.ReflectionHelper.GetPropertyName(selectorExpression));
		}

		#endregion

	}
}
