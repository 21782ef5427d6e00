/*
 * Looks up DNS records for a hostname or IP address and exposes them both as record groups and as
 * formatted text. RecordType, set from outside, chooses between one record type and all of them.
 * DoWork queries with it, and OnWorkerFinish copies the outcome into Results and AsString for
 * binding.
 */
#region using

using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Prirodor.API.Domains;
using Prirodor.Base.Model;
using Prirodor.Libraries.Analysis;
using Prirodor.Libraries.Interfaces;
using Prirodor.Libraries.Web.Dns;
using Prirodor.Logic.Implementations.Core;
using Common;
using JetBrains.Annotations;
using Prirodor.Base.App;
using Prirodor.Base.UI;
using Prirodor.Base.Options;
using Prirodor.Base.IO;
using Common.Res;

#endregion

namespace Prirodor.Logic.Implementations.Tools
{
	[PublicAPI]
	[SuppressMessage("ReSharper", "ArgumentsStyleOther")]
	[SuppressMessage("ReSharper", "ArgumentsStyleNamedExpression")]
	[SuppressMessage("ReSharper", "ArgumentsStyleNamedExpression")]
	public class DnsLookupWorker : StringToolWorker<NoWorkerType, DnsRecordGroup[]>, IDnsLookupWorker
	{
		private readonly IDnsLookup _dnsLookup;
		// Any until the pane picks a type: DoWork then asks for every record group.
		private DnsRecordType _recordType = DnsRecordType.Any;
		private DnsRecordGroup[] _results;
		private string _asString;

		public DnsLookupWorker(IAppHub appHub, IErrorsManager errorsManager, IDialogHelper dialogHelper, IApplicationLog applicationLog, IOptionsManager optionsManager, IFileManager fileManager, IDnsLookup dnsLookup)
			: base(appHub, errorsManager, dialogHelper, applicationLog, optionsManager, fileManager, CommonResources.Title_DnsLookup, UrlInputType.HostnameOrIp)
		{
			_dnsLookup = dnsLookup;
		}

		public DnsRecordType RecordType
		{
			get
			{
				return _recordType;
			}
			set
			{
				// An unchanged type returns early, so no change notification fires.
				if(value == _recordType)
				{
					return;
				}

				_recordType = value;
				OnPropertyChanged("RecordType");
			}
		}

		public DnsRecordGroup[] Results
		{
			get
			{
				return _results;
			}
			private set
			{
				if(Equals(value, _results))
				{
					return;
				}

				_results = value;
				OnPropertyChanged("Results");
			}
		}

		public String AsString
		{
			get
			{
				return _asString;
			}
			private set
			{
				if(value == _asString)
				{
					return;
				}

				_asString = value;
				OnPropertyChanged("AsString");
			}
		}

		protected override WorkerResult<DnsRecordGroup[]> DoWork(WorkerStart<string, DnsRecordGroup[]> start)
		{
			String url = start.Parameter;

			// Lookup(url) already yields several groups, while a single type yields one group,
			// which is wrapped here so both paths return an array; an A query, for example, gives
			// a one-element array.
			DnsRecordGroup[] r = _recordType == DnsRecordType.Any ? _dnsLookup.Lookup(url) : new[] { _dnsLookup.Lookup(url, _recordType) };

			// The input counts as valid only if some group holds at least one record; groups that
			// are all empty mark it invalid.
			UpdateUrlInput(r.SelectMany(i => i.Records).Any(), null, null);

			return CreateResult(start, r);
		}

		protected override void OnWorkerFinish(WorkerFinishEventArgs<DnsRecordGroup[]> args)
		{
			base.OnWorkerFinish(args);

			Results = args.Result;
			// AsString is rebuilt from the same result in each run, so the text view matches
			// Results.
			AsString = AnalysisHelper.ToFormattedString(args.Result);
		}
	}
}
