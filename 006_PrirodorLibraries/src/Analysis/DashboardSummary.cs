/*
 * Creates five dashboard sections once in the constructor and exposes them through getter-only
 * properties backed by readonly fields, so the section objects stay the same for the summary's
 * whole lifetime and callers change their counts and results instead. The first argument of each
 * section is its series title.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Common.Res;

namespace Prirodor.Libraries.Analysis
{
	public sealed class DashboardSummary : INotifyPropertyChanged
	{
		private readonly DashboardSummarySection _errors;
		private readonly DashboardSummarySection _linksChecker;
		private readonly DashboardSummarySection _warnings;
		private readonly DashboardSummarySection _seoTips;
		private readonly DashboardSummarySection _duplicateContent;
		public DashboardSummarySection Errors 
		{ 
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return _errors; }
		}

		public DashboardSummarySection LinksChecker 
		{ 
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return _linksChecker; }
		}

		public DashboardSummarySection Warnings 
		{ 
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return _warnings; }
		}

		public DashboardSummarySection SeoTips 
		{ 
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return _seoTips; }
		}

		public DashboardSummarySection DuplicateContent
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return _duplicateContent; }
		}

		/// <summary>
		/// INotifyPropertyChanged requires this event, but nothing in this class raises it, since
		/// none of its properties has a setter.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public DashboardSummary()
		{
			_errors = new DashboardSummarySection("G1", CommonResources.ErrorsDashboardPanel_Text_ChartName);
			_linksChecker = new DashboardSummarySection("pagina_con_descuentos_lpo_bloque_02.jpg", CommonResources.LinkCheckDashboardPanel_Text_ChartName);
			// This section and the next two get no chart name, so the constructor's default leaves
			// the Name of each one's gauge group null.
			_warnings = new DashboardSummarySection("pagina_entresemana_dia_lpo_bloque_06.jpg");
			_seoTips = new DashboardSummarySection("resumen_corredor_1.png");
			_duplicateContent = new DashboardSummarySection("pagina_iniciativas.jpg");
		}
	}
}
