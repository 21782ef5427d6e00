/*
 * Holds one similarity rule: a page source, a similarity algorithm, a comparison operator and a
 * numeric limit. Each setter raises PropertyChanged only when the value really changes, so bound
 * UI refreshes without redundant events. The four main properties carry export identifiers, and
 * the *Name properties return localized display text for the current enum values.
 */
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Runtime.CompilerServices;
using Prirodor.API;
using Prirodor.API.Export;
using Prirodor.Base.Model;
using Common;
using Common.WPF.Converters;
using JetBrains.Annotations;

namespace Prirodor.Extensions.FindSimilarPages
{
	public sealed class FindSimilarPagesSetupItem : INotifyPropertyChanged, IExportable
	{
		private SimilarityAlgorithm _algorithm;
		private OperatorEquality _operator;
		private decimal _limit;
		/// <summary>
		/// The constructor leaves this at its enum's default value, unlike the other three fields.
		/// </summary>
		private FindSimilarPagesSetupItemSource _source;

		[ExportProperty(typeof(EnumLocalizationConverter), null, Identifier = "source")]
		[Display(Name = "FindSimilarPagesSetupItem_Source",
			ResourceType = typeof(Common.Res.CommonResources))]
		public FindSimilarPagesSetupItemSource Source
		{
			get => _source;
			// The equality check keeps a same-value assignment from raising PropertyChanged, so
			// bindings that write back do not trigger another round of updates.
			set { if (value != _source) { _source = value; RaisePropertyChanged(); } }
		}

		/// <summary>
		/// Computed on each read from Source; its own name is never raised in PropertyChanged.
		/// </summary>
		public string SourceName => EnumHelper.GetDisplayName(Source);

		[ExportProperty(typeof(EnumLocalizationConverter), null, Identifier = "algorithm")]
		[Display(Name = "FindSimilarPagesSetupItem_Algorithm",
			ResourceType = typeof(Common.Res.CommonResources))]
		public SimilarityAlgorithm Algorithm
		{
			get => _algorithm;
			set { if (value != _algorithm) { _algorithm = value; RaisePropertyChanged(); } }
		}

		public string AlgorithmName => EnumHelper.GetDisplayName(Algorithm);

		[Display(Name = "FindSimilarPagesSetupItem_Operator",
			ResourceType = typeof(Common.Res.CommonResources))]
		[ExportProperty(typeof(EnumLocalizationConverter), null, Identifier = "operator")]
		public OperatorEquality Operator
		{
			get => _operator;
			set { if (value != _operator) { _operator = value; RaisePropertyChanged(); } }
		}
		public string OperatorName => EnumHelper.GetDisplayName(Operator);

		[Display(Name = "FindSimilarPagesSetupItem_Limit",
			ResourceType = typeof(Common.Res.CommonResources))]
		[ExportProperty(Identifier = "limit")]

		public decimal Limit
		{
			get => _limit;
			set { if (value != _limit) { _limit = value; RaisePropertyChanged(); } }
		}

		public event PropertyChangedEventHandler PropertyChanged;
        [NotifyPropertyChangedInvocator]
        private void RaisePropertyChanged([CallerMemberName] string propertyName = null)
		{
			// CallerMemberName fills in the calling property, so the Limit setter raises the event
			// with "Limit" without passing it explicitly.
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
		}

		public FindSimilarPagesSetupItem()
		{
            Algorithm = SimilarityAlgorithm.Levenshtein; // setup default algorithm
			Operator = OperatorEquality.Lower;
			// Set through the property like the lines above; no handler can be attached yet, so
			// the raised events reach no one.
			Limit = 30;
		}
	}
}
