/*
 * Holds application-wide commands, currently the wizard command. Its RelayCommand is built on
 * first access and cached in a static field. On execute it clears the current project and
 * analysis, runs the project wizard, and installs the result. It can only execute while the engine
 * is not busy.
 */
using Prirodor.Libraries.Interfaces;
using Common;
using Common.WPF;
using System.Runtime.CompilerServices;

namespace Prirodor.UI
{
	/// <summary>
	/// Provides general commands for the whole application.
	/// </summary>
	public static class UICommands
	{
		private static RelayCommand wizard;

		/// <summary>
		/// Gets the Wizard command.
		/// </summary>
		public static Common.WPF.RelayCommand Wizard
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return wizard ?? (wizard = new RelayCommand(
					a =>
					{
						var engine = Common.Locator.Instance.GetInstance<IEngine>();
						// A true result from either check ends the command before the wizard
						// opens.
						if (engine.UnloadProjectStopped())
						{
							return;
						}

						if (engine.ClearAnalysisStopped())
						{
							return;
						}

						bool startAnalysis;
						var oldProject = engine.Analyzer.Project;
						var newProject = Prirodor.UI.Wizards.AnalyzerWizardWindow.CreateProject(out startAnalysis);
						// A cancelled wizard returns null, so the old project is re-applied.
						// Analysis data is cleared in both cases.
						engine.Analyzer.ChangeProject(newProject ?? oldProject);
						engine.Analyzer.ChangeData(null, false, false);

						if (newProject != null)
						{
							Locator.Instance.GetInstance<Base.App.IAppHub>().ShowNotification(Common.Res.CommonResources.Notification_ProjectCreatedWizard);
							if (startAnalysis)
							{
								engine.Start();
							}
						}
					},
					a =>
					{
						// Disables the command while the engine is busy.
						return !Common.Locator.Instance.GetInstance<IEngine>().IsBusy;
					}));
			}
		}
	}
}
