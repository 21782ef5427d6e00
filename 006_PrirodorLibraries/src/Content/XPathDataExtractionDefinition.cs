using System.Runtime.CompilerServices;
using Prirodor.API.Content;
using Common;

namespace Prirodor.Libraries.Content
{
	/// <summary>
	/// Helps to extract <see cref="IDataExtractionDefinition">output content</see> to serialized XML by XPath selector.
	/// </summary>
	public class XPathDataExtractionDefinition : SgmlDataExtractionDefinition, ICloneable<XPathDataExtractionDefinition>
	{
		#region Constructors
		/// <summary>
		/// Initializes a new instance of the <see cref="XPathDataExtractionDefinition"/> class.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public XPathDataExtractionDefinition()
			: base(DataExtractionType.XPath)
		{
		}
		#endregion

		#region Methods

		#region Public
		/// <summary>
		/// Clones this instance.
		/// </summary>
		/// <returns>The clone.</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public XPathDataExtractionDefinition Clone()
		{
			var result = (XPathDataExtractionDefinition)this.MemberwiseClone();
			// The clone's events are detached so it does not share the original's subscribers.
			result.UnhookSubscribers();
			return result;
		}
		#endregion

		#region Protected

		/// <summary>
		/// Parses the <see cref="P:Prirodor.Libraries.Content.DataExtractionDefinition.Definition" />.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void Parse()
		{
			// Only the XPath syntax is checked here; no content is extracted during parsing.
			this.IsValid = XPathHelper.IsValid(this.Definition);
		}
		#endregion
		#endregion
	}
}
