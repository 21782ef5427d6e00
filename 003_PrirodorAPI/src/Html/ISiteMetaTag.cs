namespace Prirodor.API.Html
{
	/// <summary> Represents another instance of the same HTML meta tag. </summary>
	public interface ISiteMetaTag : IExportable
	{
		/// <summary> Gets the value of the `name` attribute. </summary>
		string Name { get; }

		/// <summary> Gets the value of the `content` attribute. </summary>
		string Content { get; }

		/// <summary> Gets the value of the `http-equiv` attribute. </summary>
		string HttpEquiv { get; }

		/// <summary> Gets the value of the `charset` attribute. </summary>
		string Charset { get; }

		/// <summary> Gets the number of URLs where the same meta tag was found. </summary>
		int Count { get; }

		/// <summary> Gets the URLs where the meta tag was found. </summary>
		string[] Urls { get; }
	}
}
