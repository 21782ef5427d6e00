/*
 * Fetches a URL and exposes the certificate that the server presented. DoWork sends the request
 * through the net provider and accepts error replies that still carry a status. It rewrites the
 * URL input to the final response address, then reads the certificate from the request's service
 * point and parses it into a Certificate model. The raw X509Certificate2 is kept in a field and
 * backs the Export and Show commands, which are enabled once a certificate has been read.
 * OnWorkerFinish publishes the parsed model to the bindable Certificate property.
 */
using System;
using System.Net;
using System.Net.Cache;
using System.Security.Cryptography.X509Certificates;
using Prirodor.API.Http;
using Prirodor.Base.IO;
using Prirodor.Base.Model;
using Prirodor.Base.Net;
using Prirodor.Libraries.Analysis;
using Prirodor.Libraries.Http;
using Prirodor.Libraries.Interfaces;
using Prirodor.Logic.Implementations.Core;
using Common.WPF;
using Prirodor.Base.App;
using Prirodor.Base.UI;
using Prirodor.Base.Options;
using Common.Res;

namespace Prirodor.Logic.Implementations.Tools
{
    public class CertificateViewerWorker : StringToolWorker<NoWorkerType, Certificate>, ICertificateViewerWorker
    {
        private readonly INetProvider _netProvider;

        /// <summary>
        /// Gets or sets the value.
        /// </summary>
        /// <value>The value.</value>
        public Certificate Certificate
        {
                get { return _certificate; }
                private set
                {
                    // Skips the change notification when the same value is assigned again.
                    if (Equals(value, _certificate)) return;
                    _certificate = value;
                    OnPropertyChanged(nameof(Certificate));
                }
        }

        /// <summary>
        /// Gets the command.
        /// </summary>
        /// <value>The command.</value>
        public RelayCommand ExportCommand => _exportCommand ?? (_exportCommand = new RelayCommand(Export, CanExport));

        /// <summary>
        /// Gets the command.
        /// </summary>
        /// <value>The command.</value>
        public RelayCommand ShowCommand => _showCommand ?? (_showCommand = new RelayCommand(Show, CanShow));

        /// <summary>
        /// Both commands are created on the first read of their properties and then reused.
        /// </summary>
        private RelayCommand _exportCommand;
        private RelayCommand _showCommand;

        private Certificate _certificate;

        private readonly IFileManager _fileManager;
        /// <summary>
        /// This is the last certificate DoWork read; a later run that finds none leaves it set, so
        /// Export and Show still act on it.
        /// </summary>
        private X509Certificate2 _x509Certificate;

        public CertificateViewerWorker(IAppHub appHub, IErrorsManager errorsManager, IDialogHelper dialogHelper, IApplicationLog applicationLog, IOptionsManager optionsManager, IFileManager fileManager, INetProvider netProvider)
            : base(appHub, errorsManager, dialogHelper, applicationLog, optionsManager, fileManager, CommonResources.Title_CertificateViewer, UrlInputType.Url)
        {
            _netProvider = netProvider;
            _fileManager = fileManager;
        }

        /// <summary>
        /// Does the work.
        /// </summary>
        /// <param name="start">The start.</param>
        /// <returns>Result to be passed to OnFinish.</returns>
        protected override WorkerResult<Certificate> DoWork(WorkerStart<string, Certificate> start)
        {
            // The parameter must be an absolute URI, or the Uri constructor throws. BypassCache
            // sends the request to the server instead of answering it from a cache.
            HttpWebRequest request = _netProvider.CreateWebRequest(new Uri(start.Parameter), RequestCacheLevel.BypassCache);

            IWebResponse response;
            try
            {
                response = _netProvider.GetWebResponse(UrlLogSource.Utilization, request);
            }
            catch (WebResponseException ex)
            {
                // A reply with a defined status, such as a 404, is kept, because the server was
                // reached and a certificate may still be available.
                response = ex.Response;
                if (ex.Response == null || ex.Response.StatusCode == StatusCode.Undefined)
                {
                    // With no usable reply, the input is flagged with false and the exception
                    // propagates to the worker.
                    UpdateUrlInput(false);
                    throw;
                }
            }

            if (response?.ResponseUri != null)
            {
                // After redirects this is the final address, so the input shows where the
                // certificate actually came from.
                Parameter = response.ResponseUri.ToString();
                UpdateUrlInput(true);
            }

            // ServicePoint.Certificate is null when no certificate was received, for example over
            // plain HTTP.
            X509Certificate certificate = request.ServicePoint.Certificate;
            if (certificate != null)
            {
                _x509Certificate = new X509Certificate2(certificate);
                var parsedCertificate = new Certificate();
                parsedCertificate.Parse(_x509Certificate, true);
                return CreateResult(start, parsedCertificate);
            }

            // A null result means no certificate was found.
            return CreateResult(start, null);

        }

        /// <summary>
        /// Called when [worker finish] [the specified args].
        /// </summary>
        /// <param name="args">The <see cref="WorkerFinishEventArgs{TResult}"/> instance containing the event data.</param>
        protected override void OnWorkerFinish(WorkerFinishEventArgs<Certificate> args)
        {
            // The base handling runs first, and the property is set afterwards, which raises
            // PropertyChanged only when the value differs.
            base.OnWorkerFinish(args);

            Certificate = args.Result;
        }

        /// <summary>
        /// Export and Show share this condition, so they become enabled together after the first
        /// successful read.
        /// </summary>
        private bool CanExport(object parameter)
        {
            return _x509Certificate != null;
        }

        private void Export(object parameter)
        {
            AnalysisHelper.SaveCertificate(_x509Certificate, AppHub, OptionsManager, _fileManager, DialogHelper);
        }

        private bool CanShow(object parameter)
        {
            return _x509Certificate != null;
        }

        private void Show(object parameter)
        {
            AnalysisHelper.ShowCertificate(_x509Certificate);
        }
    }

}
