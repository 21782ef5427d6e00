/* Prirodor :: Logic :: Implementations :: Analysis :: Processors :: PageHttpAnalysisProcessor
 * Architecture:
 *  - Logic Layer (C#)
 *      - Namespace: Prirodor.Logic
 */

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Net;
using System.Security.Cryptography.X509Certificates;

using Common.Res;

using Prirodor.API.Http;
using Prirodor.Base.AnalysisBase;
using Prirodor.Libraries;
using Prirodor.Libraries.Analysis;
using Prirodor.Libraries.Http;
using Prirodor.Libraries.Interfaces;
using Prirodor.Libraries.Warnings;


namespace Prirodor.Logic.Implementations.Analysis.Processors
{
	/// <summary>
	/// The attribute names the license provider that LicenseManager.Validate in the static
	/// constructor consults for this type.
	/// </summary>
	[LicenseProvider(typeof(LicenseCore.LicenseEngineProvider))]
	public class PageHttpAnalysisProcessor : BaseAnalysisProcessor, Libraries.Interfaces.Processors.IPageHttpAnalysisProcessor
	{
		/// <summary>
		/// Holds the object passed to Analyze; once it is non-null the instance counts as used, so
		/// each processor fills exactly one PageHttp.
		/// </summary>
		private PageHttp _pageHttp;
		private readonly IDomainHelper _domainHelper;
		private readonly IResourcesCache _resourcesCache;


		//
		// Constructors
		//

		static PageHttpAnalysisProcessor()
		{
			// Runs once per AppDomain before the type is first used; if validation throws, every
			// later use of the type fails with a TypeInitializationException.
			LicenseManager.Validate(typeof(PageHttpAnalysisProcessor));
		}


		/// <summary>
		/// Both dependencies are required up front, so the analysis steps never need their own null
		/// checks for them.
		/// </summary>
		public PageHttpAnalysisProcessor(IDomainHelper domainHelper, IResourcesCache resourcesCache) : base()
		{
			_domainHelper = domainHelper ?? throw new ArgumentNullException(nameof(domainHelper));
			_resourcesCache = resourcesCache ?? throw new ArgumentNullException(nameof(resourcesCache));
		}


		//
		// Methods
		//

		public void Analyze(PageHttp target, IAnalysisContext context)
		{
			// A second call on the same instance throws, so callers need a new processor for each
			// page.
			if (_pageHttp != null) {
				throw new InvalidOperationException("[target] is already set.");
			}

			_pageHttp = target ?? throw new ArgumentNullException(nameof(target));
			if (context == null) {
				throw new ArgumentNullException(nameof(context));
			}

			_pageHttp.RequestUrl = new UrlInfo(context.Page.Uri);
			// The domain is resolved through the injected helper after the UrlInfo is built from
			// the raw Uri.
			_pageHttp.RequestUrl.UpdateDomain(_domainHelper);

			// Without a response Uri, ResponseUrl is left as the caller supplied it.
			if (context.Page.ResponseUri != null) {
				_pageHttp.ResponseUrl = new UrlInfo(context.Page.ResponseUri);
				_pageHttp.ResponseUrl.UpdateDomain(_domainHelper);
			}

			_pageHttp.ProtocolVersionObj = context.Response.ProtocolVersion;
			_pageHttp.CharacterSet = context.Response.CharacterSet;
			_pageHttp.LastModified = context.Response.LastModified;
			_pageHttp.Server = context.Response.Server;
			_pageHttp.Method = context.Response.Method;

			// Each step writes a different member of the target, so this order only decides the
			// order in which warnings are raised: certificate warnings first, then URL warnings.
			StartCertificateAnalysis(context);
			StartCookieAnalysis(context);
			StartHeaderAnalysis(context);
			StartHttpAnalysis(context);
		}


		//
		// Cookie Analysis
		//

		private void StartCookieAnalysis(IAnalysisContext context)
		{
			if (!context.Settings.IncludeCookies) {
				return;
			}

			var cookies = new List<PageCookie>();
			// Each System.Net cookie is wrapped in a PageCookie, and the list becomes an array
			// that replaces any previous Cookies value.
			foreach (Cookie cookie in AnalysisHelper.GetCookies(context.Page.Cookies)) {
				cookies.Add(new PageCookie(cookie));
			}

			_pageHttp.Cookies = cookies.ToArray();
		}


		//
		// Header Analysis
		//

		private void StartHeaderAnalysis(IAnalysisContext context)
		{
			if (context.Settings.IncludeHeaders) {
				_pageHttp.Headers = AnalysisHelper.GetHeaders(context.Response.Headers);
			}
		}


		//
		// Certificate Analysis
		//

		private void StartCertificateAnalysis(IAnalysisContext context)
		{
			if (!context.Settings.IncludeCertificates) {
				return;
			}

			// A request without a server certificate, such as one without TLS, leaves Certificate
			// unset and raises no certificate warnings.
			X509Certificate x509Certificate = context.Request.ServicePoint.Certificate;
			if (x509Certificate == null) {
				return;
			}

			var x509Certificate2 = new X509Certificate2(x509Certificate);
			Certificate certificate;

			// Certificates are cached by thumbprint, so pages served with the same certificate
			// reuse one parsed instance instead of parsing it again.
			if (_resourcesCache.GetCertificate(x509Certificate2.Thumbprint, out ICertificate cachedCertificate)) {
				certificate = (Certificate)cachedCertificate;
			} else {
				certificate = new Certificate();
				certificate.Parse(x509Certificate2, true);
				// A freshly parsed certificate is added to the cache so that later pages find it
				// by thumbprint.
				_resourcesCache.AddCertificate(certificate);
			}

			_pageHttp.Certificate = certificate;
			if (context.Settings.IncludeWarnings) {
				if (context.Settings.IsEnabled(WarningCode.CertificateNotValid) && !_pageHttp.Certificate.Valid) {
					context.OnWarning(new AnalysisWarning(WarningCode.CertificateNotValid));
				}
				if (context.Settings.IsEnabled(WarningCode.CertificateIsSelfSigned) && _pageHttp.Certificate.SelfSigned) {
					context.OnWarning(new AnalysisWarning(WarningCode.CertificateIsSelfSigned));
				}
				if (context.Settings.IsEnabled(WarningCode.CertificateHasWeakSignatureAlgorithm)
					&& _pageHttp.Certificate.SignatureAlgorithm.StartsWith("sha1", StringComparison.OrdinalIgnoreCase)) {
					context.OnWarning(new AnalysisWarning(WarningCode.CertificateHasWeakSignatureAlgorithm, CommonResources.WarningText_CertificateUsesSHA1));
				}
				if (context.Settings.IsEnabled(WarningCode.CertificateExpiresAfterDays)) {
					// ExpiresOn carries a time of day while Today is midnight, and Ceiling rounds
					// partial days up. If the certificate expires in 10 days and 5 hours,
					// TotalDays is about 10.2 and daysLeft is 11; if it expires at noon today,
					// daysLeft is 1.
					double daysLeft = Math.Ceiling((_pageHttp.Certificate.ExpiresOn - DateTime.Today).TotalDays);
					// A negative daysLeft means the certificate has already expired, and that case
					// gets no expiry warning; 0 and the limit itself both count as within range.
					if (daysLeft >= 0 && daysLeft <= context.Settings.GetLimit(WarningCode.CertificateExpiresAfterDays)) {
						context.OnWarning(new AnalysisWarning(WarningCode.CertificateExpiresAfterDays, CommonResources.WarningText_CertificateExpiresAfterDays, daysLeft));
					}
				}
			}
		}


		//
		// HTTP Analysis
		//

		private static void StartHttpAnalysis(IAnalysisContext context)
		{
			// This step only produces warnings, so it stops when warnings are off.
			if (!context.Settings.IncludeWarnings) {
				return;
			}

			CheckUrl(context, context.Page.Url);
			// The response URL is checked only after a redirect, so an unchanged URL does not
			// raise the same warnings twice.
			if (context.Page.IsRedirect) {
				CheckUrl(context, context.Page.ResponseUrl);
			}
		}


		private static void CheckUrl(IAnalysisContext context, string url)
		{
			// The same out variable serves both checks; the second call overwrites whatever the
			// path check reported.
			char[] unsafeChars = null;
			if (context.Settings.IsEnabled(WarningCode.UrlPathContainsUnsafeCharacters)
				&& Common.NetHelper.UrlPathContainsUnsafeCharacters(url, out unsafeChars)) {
				// CustomUrl ties the warning to the URL that was checked, which after a redirect
				// may be the response URL rather than the page URL.
				context.OnWarning(new AnalysisWarning(WarningCode.UrlPathContainsUnsafeCharacters,
					CommonResources.WarningText_UrlPathUnsafeCharacters, string.Concat(unsafeChars)) { CustomUrl = url });
			}
			if (context.Settings.IsEnabled(WarningCode.UrlQueryContainsUnsafeCharacters)
				&& Common.NetHelper.UrlQueryContainsUnsafeCharacters(url, out unsafeChars)) {
				context.OnWarning(new AnalysisWarning(WarningCode.UrlQueryContainsUnsafeCharacters,
					CommonResources.WarningText_UrlQueryUnsafeCharacters, string.Concat(unsafeChars)) { CustomUrl = url });
			}
		}
	}
}
