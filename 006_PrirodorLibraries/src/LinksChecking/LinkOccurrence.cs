/*
 * Records the positions where a link occurs on one site page, keeping the page id for XML
 * serialization and exposing the positions to export and source-position consumers.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Xml.Serialization;
using Prirodor.API;

namespace Prirodor.Libraries.LinksChecking {
	public sealed class LinkOccurrence : Analysis.PageItem, API.LinksChecking.ILinkOccurrence, API.IExportable, API.Analysis.IHasSourcePositions {
		/// <summary>
		/// Private lock object that makes concurrent Add calls append to Positions one at a time.
		/// </summary>
		readonly object ThisLock = new object();
		int pageId;

		[XmlElement("page-id")]
		public int PageId {
			get { return pageId; }
			set { pageId = value; }
		}

		[API.Export.ExportProperty()]
		[Display( Name = "LinkOccurrence_Positions", ResourceType = typeof( Common.Res.CommonResources ) )]
		[XmlArray("positions")]
		[XmlArrayItem("i")]
		public System.Collections.ObjectModel.ObservableCollection<LinkOccurrencePosition> Positions { get; set; }

		[XmlIgnore]
		[Display(Name="LinkOccurrence_Count", ResourceType = typeof( Common.Res.CommonResources ) )]
		[API.Export.ExportProperty( Identifier = "count" )]
		public int Count { get { return Positions.Count; } }

		[XmlIgnore]
		API.Analysis.ISourcePosition[] API.Analysis.IHasSourcePositions.SourcePositions {
			get {
				// Builds a new array on each read; for example, three positions give a
				// three-element array.
				return Positions.Select( i => i.SourcePosition ).Cast<API.Analysis.ISourcePosition>().ToArray();
			}
		}

		[XmlIgnore]
		API.Analysis.ISitePage API.LinksChecking.ILinkOccurrence.Page { get { return Page; } }

		public LinkOccurrence() {
			// Starting empty lets Count return 0 before any Add.
			Positions = new System.Collections.ObjectModel.ObservableCollection<LinkOccurrencePosition>();
		}

		public LinkOccurrence(Analysis.SitePage page)
			: this() {
			// Reads page.Id, so page must not be null.
			PageId = page.Id;
			Page = page;
		}

		public void Add(LinkOccurrencePosition position) {
			// Rejecting null keeps the SourcePositions projection from dereferencing a null entry.
			if (position == null) {
				throw new ArgumentNullException( "position" );
			}
			lock (ThisLock) {
				Positions.Add( position );
			}
		}
	}
}
