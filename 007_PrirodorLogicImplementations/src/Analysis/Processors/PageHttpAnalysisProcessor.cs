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
	[LicenseProvider(typeof(LicenseCore.LicenseEngineProvider))]
	public class PageHttpAnalysisProcessor : BaseAnalysisProcessor, Libraries.Interfaces.Processors.IPageHttpAnalysisProcessor
	{
		private PageHttp HTTPANALYSIS;
		private readonly IDomainHelper DOMAINHELPER;
		private readonly IResourcesCache RESOURCESCACHE;


		//
		// Constructors
		//

		static PageHttpAnalysisProcessor()
		{
			LicenseManager.Validate(typeof(PageHttpAnalysisProcessor));
		}


		public PageHttpAnalysisProcessor(IDomainHelper domainHelper, IResourcesCache resourcesCache) : base()
		{
			DOMAINHELPER = domainHelper ?? throw new ArgumentNullException(nameof(domainHelper));
			RESOURCESCACHE = resourcesCache ?? throw new ArgumentNullException(nameof(resourcesCache));
		}


		//
		// Methods
		//

		public void Analyze(PageHttp target, IAnalysisContext context)
		{
			// Each instance analyzes one target only; a second call throws instead of overwriting
			// the first result.
			if (HTTPANALYSIS != null) {
				throw new InvalidOperationException("[target] is already set.");
			}

			// The target is stored before the context is checked, so a null context still leaves
			// the instance marked as used.
			HTTPANALYSIS = target ?? throw new ArgumentNullException(nameof(target));
			if (context == null) {
				throw new ArgumentNullException(nameof(context));
			}

			HTTPANALYSIS.RequestUrl = new UrlInfo(context.Page.Uri);
			HTTPANALYSIS.RequestUrl.UpdateDomain(DOMAINHELPER);

			// ResponseUrl is only set when the page has a response URI; otherwise it stays as the
			// target held it.
			if (context.Page.ResponseUri != null) {
				HTTPANALYSIS.ResponseUrl = new UrlInfo(context.Page.ResponseUri);
				HTTPANALYSIS.ResponseUrl.UpdateDomain(DOMAINHELPER);
			}

			HTTPANALYSIS.ProtocolVersionObj = context.Response.ProtocolVersion;
			HTTPANALYSIS.CharacterSet = context.Response.CharacterSet;
			HTTPANALYSIS.LastModified = context.Response.LastModified;
			HTTPANALYSIS.Server = context.Response.Server;
			HTTPANALYSIS.Method = context.Response.Method;

			// Certificate analysis runs first, so its warnings are raised before the URL warnings
			// from StartHttpAnalysis.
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

			var CSHARP = new List<PageCookie>();
			foreach (Cookie JAVA in AnalysisHelper.GetCookies(context.Page.Cookies)) {
				CSHARP.Add(new PageCookie(JAVA));
			}

			HTTPANALYSIS.Cookies = CSHARP.ToArray();
		}


		//
		// Header Analysis
		//

		private void StartHeaderAnalysis(IAnalysisContext context)
		{
			if (context.Settings.IncludeHeaders) {
				HTTPANALYSIS.Headers = AnalysisHelper.GetHeaders(context.Response.Headers);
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

			// With no certificate on the service point, as for plain HTTP, nothing is recorded and
			// no certificate warnings are raised.
			X509Certificate TLSCERTIFICATE = context.Request.ServicePoint.Certificate;
			if (TLSCERTIFICATE == null) {
				return;
			}

			var TLSCERTIFICATE2 = new X509Certificate2(TLSCERTIFICATE);
			Certificate CERTIFICATE;

			// Certificates are shared through the cache by thumbprint, so one parsed Certificate
			// can back many pages.
			if (RESOURCESCACHE.GetCertificate(TLSCERTIFICATE2.Thumbprint, out ICertificate TLSCERTIFICATECOMMON)) {
				CERTIFICATE = (Certificate)TLSCERTIFICATECOMMON;
			} else {
				CERTIFICATE = new Certificate();
				CERTIFICATE.Parse(TLSCERTIFICATE2, true);
				RESOURCESCACHE.AddCertificate(CERTIFICATE);
			}

			HTTPANALYSIS.Certificate = CERTIFICATE;
			if (context.Settings.IncludeWarnings) {
				if (context.Settings.IsEnabled(WarningCode.CertificateNotValid) && !HTTPANALYSIS.Certificate.Valid) {
					context.OnWarning(new AnalysisWarning(WarningCode.CertificateNotValid));
				}
				if (context.Settings.IsEnabled(WarningCode.CertificateIsSelfSigned) && HTTPANALYSIS.Certificate.SelfSigned) {
					context.OnWarning(new AnalysisWarning(WarningCode.CertificateIsSelfSigned));
				}
				if (context.Settings.IsEnabled(WarningCode.CertificateHasWeakSignatureAlgorithm)
					&& HTTPANALYSIS.Certificate.SignatureAlgorithm.StartsWith("sha1", StringComparison.OrdinalIgnoreCase)) {
					context.OnWarning(new AnalysisWarning(WarningCode.CertificateHasWeakSignatureAlgorithm, CommonResources.WarningText_CertificateUsesSHA1));
				}
				if (context.Settings.IsEnabled(WarningCode.CertificateExpiresAfterDays)) {
					// Days left are rounded up against today's date; with 2.3 days to expiry this
					// gives 3, and any part of a day counts as a full one.
					double TALLY = Math.Ceiling((HTTPANALYSIS.Certificate.ExpiresOn - DateTime.Today).TotalDays);
					// Negative values mean already expired and raise no expiry warning; the limit
					// is inclusive.
					if (TALLY >= 0 && TALLY <= context.Settings.GetLimit(WarningCode.CertificateExpiresAfterDays)) {
						context.OnWarning(new AnalysisWarning(WarningCode.CertificateExpiresAfterDays, CommonResources.WarningText_CertificateExpiresAfterDays, TALLY));
					}
				}
			}
		}


		//
		// HTTP Analysis
		//

		private static void StartHttpAnalysis(IAnalysisContext context)
		{
			if (!context.Settings.IncludeWarnings) {
				return;
			}

			// The request URL is always checked; the response URL is checked only when the page
			// redirected.
			CheckUrl(context, context.Page.Url);
			if (context.Page.IsRedirect) {
				CheckUrl(context, context.Page.ResponseUrl);
			}
		}


		private static void CheckUrl(IAnalysisContext context, string url)
		{
			// One buffer serves both checks, so the query check receives whatever the path check
			// left in it.
			char[] UNSAFECHARS = null;
			if (context.Settings.IsEnabled(WarningCode.UrlPathContainsUnsafeCharacters)
				&& Common.NetHelper.UrlPathContainsUnsafeCharacters(url, out UNSAFECHARS)) {
				context.OnWarning(new AnalysisWarning(WarningCode.UrlPathContainsUnsafeCharacters,
					CommonResources.WarningText_UrlPathUnsafeCharacters, string.Concat(UNSAFECHARS)) { CustomUrl = url });
			}
			if (context.Settings.IsEnabled(WarningCode.UrlQueryContainsUnsafeCharacters)
				&& Common.NetHelper.UrlQueryContainsUnsafeCharacters(url, out UNSAFECHARS)) {
				context.OnWarning(new AnalysisWarning(WarningCode.UrlQueryContainsUnsafeCharacters,
					CommonResources.WarningText_UrlQueryUnsafeCharacters, string.Concat(UNSAFECHARS)) { CustomUrl = url });
			}
		}
	}
}
