using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;

using Common;

using Prirodor.Libraries.Interfaces;
using Prirodor.Libraries.Html;

using System.Xml;
using System.Xml.Schema;

namespace Prirodor.Logic.Implementations.Analysis
{
	/// <summary>
	/// Performs DTD<br />
	/// <strong>WRN:</strong> not multi-threading yet
	/// </summary>
	public sealed class DtdValidator
	{
		private readonly IDtdFilesCatalog m_dtdFilesCatalog;
		private readonly byte[] m_sourceCode;

		private readonly List<DtdValidationResult> m_validationResults =
			new List<DtdValidationResult>();

		/// <summary>
		/// Gets validation results
		/// </summary>
		public DtdValidationResult[] Results => m_validationResults.ToArray();


		/// <summary>
		/// Creates new instance of <see cref="DtdValidator"/>
		/// </summary>
		public DtdValidator(IDtdFilesCatalog dtdFilesCatalog, byte[] sourceCode)
		{
			if (sourceCode==null)
				throw new ArgumentNullException("sourceCode");
			if (sourceCode.Length==0)
				throw new ArgumentEmptyException("sourceCode");

			m_dtdFilesCatalog = dtdFilesCatalog ??
				throw new ArgumentNullException("dtdFilesCatalog");
			m_sourceCode = sourceCode;
		}


		/// <summary>
		/// Performs validation
		/// </summary>
		/// <param name="validatingError">
		/// Validation execution error message or <c>null</c>
		/// </param>
		public void Validate(out string validatingError)
		{
			// Stays null when validation ran to completion, even if results were recorded.
			validatingError = null;

			try
			{
				using (var stream = new MemoryStream(m_sourceCode))
				using (var reader = XmlReader.Create(stream, GetXmlReaderSettings()))
				{
					try
					{
						// Start validation proccess...
						while (reader.Read()) {	}
					}
					catch (XmlException ex)
					{
						// Undeclared-entity errors are rethrown so the outer handler reports them
						// as an execution error instead of a validation result.
						if (ex.Message.StartsWith("Undeclared entity ", StringComparison.OrdinalIgnoreCase))
							throw;

						// Errors carrying a source URI come from a resolved definition file, not
						// the page markup, so they become an execution error prefixed with that
						// URI.
						if (!string.IsNullOrEmpty(ex.SourceUri))
							throw new Exception(
								String.Format("{0}:\r\n  {1}", ex.SourceUri, ex.Message));

						// A well-formedness error ends reading, so at most one such result is
						// added per run, after any DTD events already collected.
						m_validationResults.Add(new DtdValidationResult(ex));
					}
				}
			}
			catch (Exception ex)
			{
				validatingError = ex.Message;
			}
		}


		#region [.lower.]

		private XmlReaderSettings GetXmlReaderSettings()
		{
			var result = new XmlReaderSettings();
			// Validation events are collected rather than thrown, so reading continues past DTD
			// violations.
			result.ValidationEventHandler += OnValidationEvent;
			result.ValidationType = ValidationType.DTD;
			result.DtdProcessing = DtdProcessing.Parse;
			// Definition files are looked up in the local catalogue instead of being fetched.
			result.XmlResolver = new InternalResolver(m_dtdFilesCatalog);

			return result;
		}

		/// <summary>
		/// Handles DTD validation events
		/// </summary>
		private void OnValidationEvent(object sender, ValidationEventArgs e)
		{
			// Results accumulate across calls, so validating twice on one instance reports each
			// message twice.
			m_validationResults.Add(new DtdValidationResult(e));
		}

		#region Class InternalResolver

		/// <summary>
		/// XML resource resolver<br />
		/// <strong>WRN:</strong> This is template-method pattern's simplification
		/// </summary>
		private class InternalResolver: XmlUrlResolver
		{
			private readonly IDtdFilesCatalog m_dtdFilesCatalog;

			/// <summary>
			/// Creates new instance of <see cref="InternalResolver"/>
			/// </summary>
			public InternalResolver(IDtdFilesCatalog dtdFilesCatalog)
			{
				m_dtdFilesCatalog = dtdFilesCatalog ??
					throw new ArgumentNullException("dtdFilesCatalog");
			}


			public override object GetEntity(Uri absoluteUri, string role, Type ofObjectToReturn)
			{
				// Whatever the catalogue returns goes straight back to the reader; the base class
				// is not consulted here.
				return m_dtdFilesCatalog.ResolveEntity(absoluteUri);
			}

			/// <summary>
			/// Resolves the <see cref="Uri"/> through the DTD files catalog,
			/// falling back to the default resolution.
			/// </summary>
			public override Uri ResolveUri(Uri baseUri, string relativeUri)
			{
				var result = m_dtdFilesCatalog.ResolveUri(relativeUri);
				// A null from the catalogue falls back to the default relative-to-base resolution.
				return result??(base.ResolveUri(baseUri, relativeUri));
			}
		}
		#endregion

		#endregion
	}
}
