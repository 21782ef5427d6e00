using System;
using System.Linq;
using Prirodor.API;
using Prirodor.API.Analysis;
using Prirodor.API.Export;
using Prirodor.Libraries.Interfaces;

namespace Prirodor.Libraries.Analysis
{
	/// <summary>
	/// Represents a backlink, viz. a hyperlink that points to this page somewhere in the website.
	/// </summary>
	public class InternalBacklink : global::System.ComponentModel.INotifyPropertyChanged, IInternalBacklink, IExportable
	{
		/// <summary>
		/// Gets the URL of the page that has the hyperlink.
		/// </summary>
		/// <value>
		/// The URL.
		/// </value>
		[global::System.ComponentModel.DataAnnotations.Display(Name = "InternalBacklink_Url", ResourceType = typeof(global::Common.Res.CommonResources))]
		[global::System.Xml.Serialization.XmlIgnore]
		[ExportProperty(Identifier = "url")]
		public string Url
		{
			get
			{
				// Same rule as for page results: a backlink without a loaded page reports an empty
				// URL, not null; only PageId is serialised, so after deserialising Page is unset
				// until assigned.
				if (this.Page == null) { return String.Empty; }
				return this.Page.Url;
			}
		}

		/// <summary>
		/// The database identity of the page that has the hyperlink.
		/// </summary>
		[global::System.Xml.Serialization.XmlElement("page-id")]
		public int PageId { get; set; }

		/// <summary>
		/// The page that has the hyperlink.
		/// </summary>
		/// <value>The page.</value>
		[global::System.Xml.Serialization.XmlIgnore]
		public SitePage Page { get; internal set; }

		/// <summary>
		/// Backing field so the setter can skip notification when the value does not change.
		/// </summary>
		private int _count;
		/// <summary>
		/// The number hyperlinks on the page to this page.
		/// </summary>
		[global::System.ComponentModel.DataAnnotations.Display(Name = "InternalBacklink_Count", ResourceType = typeof(global::Common.Res.CommonResources))]
		[ExportProperty]
		[global::System.Xml.Serialization.XmlAttribute("count")]
		public int Count
		{
			get { return this._count; }
			set
			{
				// Assigning the current value returns early, so listeners are notified only on a
				// real change.
				if (value == this._count) { return; }
				this._count = value;
				this.OnPropertyChanged(nameof(this.Count));
			}
		}

		#region Constructor

		/// <summary>
		/// Parameterless constructor for XML serialisation; it leaves Page null and PageId zero.
		/// </summary>
		public InternalBacklink()
		{ }

		/// <summary>
		/// Initializes a new instance of the <see cref="InternalBacklink"/> class.
		/// </summary>
		/// <param name="page">The page that has the hyperlink.</param>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public InternalBacklink(SitePage page)
			: this()
		{
			// PageId is taken from the page so the identity survives serialisation, where Page
			// itself is ignored; a null page throws here.
			this.PageId = page.Id;
			this.Page = page;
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
		private void OnPropertyChanged([global::System.Runtime.CompilerServices.CallerMemberName]string propertyName = null)
		{
			// Local copy of the handler so a concurrent unsubscribe cannot empty it between the
			// check and the call.
			global::System.ComponentModel.PropertyChangedEventHandler h = this.PropertyChanged;
			if (h != null)
			{
				h(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
			}
		}

		#endregion
	}
}
