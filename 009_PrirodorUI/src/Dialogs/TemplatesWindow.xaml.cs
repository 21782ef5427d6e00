/*
 * Lists project templates sorted by name and tracks the selected one in ProjectTemplate. A changed
 * template is saved when the selection moves away from it or when the window closes. The template
 * set's Changed event rebuilds the list while keeping the current selection when it still exists.
 * Open activates an already open instance instead of creating a second one. Tool tips are routed
 * to the status bar.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Prirodor.Base.App;
using Prirodor.Base.Dialogs;
using Prirodor.Base.UI;
using Prirodor.Libraries;
using Prirodor.Libraries.Interfaces;
using Prirodor.Libraries.Projects;
using Common;
using Common.WPF;

namespace Prirodor.UI.Dialogs
{
	/// <summary>
	/// Interaction logic for TemplatesWindow.xaml
	/// </summary>
	public partial class TemplatesWindow : WindowBase, IToolTipsHandler
	{
		private readonly IProjectTemplates _projectTemplates;

		#region Project

		/// <summary>
		/// The "ProjectTemplate" dependency property.
		/// </summary>
		public static readonly DependencyProperty ProjectTemplateProperty
			= DependencyProperty.Register(
				nameof(ProjectTemplate),
				typeof(ProjectTemplate),
				typeof(TemplatesWindow));

		/// <summary>
		/// Gets current Project.
		/// </summary>
		public ProjectTemplate? ProjectTemplate
		{
			// An unset value or a value of another type yields null through the as cast.
			get => GetValue(ProjectTemplateProperty) as ProjectTemplate;
			set => SetValue(ProjectTemplateProperty, value);
		}
		#endregion

		#region TemplatesData
		/// <summary>
		/// The "TemplatesData" dependency property.
		/// </summary>
		public static readonly DependencyProperty TemplatesDataProperty
			= DependencyProperty.Register(
				nameof(TemplatesData),
				typeof(IEnumerable<ProjectTemplate>),
				typeof(TemplatesWindow));

		/// <summary>
		/// Gets or sets templates data.
		/// </summary>
		public IEnumerable<ProjectTemplate>? TemplatesData
		{
			get => GetValue(TemplatesDataProperty) as IEnumerable<ProjectTemplate>;
			set => SetValue(TemplatesDataProperty, value);
		}
		#endregion

		#region		Construction

		/// <summary>
		/// Initializes a new instance of the <see cref="TemplatesWindow"/> class.
		/// </summary>
		[ExcludeFromCodeCoverage]
		public TemplatesWindow()
		{
			_projectTemplates = Locator.Instance.GetInstance<IProjectTemplates>();
			InitializeComponent();
			// The subscription and UpdateData come after InitializeComponent, since UpdateData
			// touches _dataGrid.
			_projectTemplates.Changed += OnTemplateSetChanged;

			UpdateData();
			if(_projectTemplates.Items.Count > 0)
			{
				UIHelper.SetSelectedToFirst(_dataGrid);
			}

			Closing += OnThisClosing;
		}

		/// <summary>
		/// Opens a window.
		/// </summary>
		[ExcludeFromCodeCoverage]
		public static void Open()
		{
			// Only one instance is kept: if the app hub already has one open, it is brought
			// forward instead.
			if(Locator.Instance.GetInstance<IAppHub>().IsOpen(typeof(TemplatesWindow)))
			{
				Locator.Instance.GetInstance<IAppHub>().Activate(typeof(TemplatesWindow));
				return;
			}

			var win = new TemplatesWindow();
			Locator.Instance.GetInstance<IAppHub>().RegisterWindow(win);
			win.Show();
		}
		#endregion

		#region		IToolTipsHandler

		/// <summary>
		/// Shows a tool tip in the status bar.
		/// </summary>
		/// <param name="e">The tool tip event args.</param>
		public void OnToolTip(GlobalToolTipEventArgs e)
		{
			_statusBar.Handle(e);
		}
		#endregion

		#region		Event handlers

		[ExcludeFromCodeCoverage]
		private void OnTemplateSetChanged(object sender, EventArgs e)
		{
			UpdateData();
		}

		[ExcludeFromCodeCoverage]
		private void OnThisClosing(object sender, CancelEventArgs e)
		{
			// When another handler has cancelled the close, nothing is saved here; the save
			// happens on a later, uncancelled close or on a selection change.
			if(!e.Cancel)
			{
				SaveIfModified();
			}
		}

		private void UpdateData()
		{
			// The selection is captured before TemplatesData is replaced so it can be restored. If
			// the template is gone from the new set, ProjectTemplate is cleared instead. Contains
			// uses the template type's equality.
			var templateSelected = ProjectTemplate;
			TemplatesData = _projectTemplates.Items.OrderBy(i => i.Name).ToArray();
			if(templateSelected != null)
			{
				if(TemplatesData.Contains(templateSelected))
				{
					_dataGrid.SelectedItem = templateSelected;
				}
				else
				{
					ProjectTemplate = null;
				}
			}
		}

		void OnDataGridSelectionChanged(object sender, System.Windows.RoutedEventArgs e)
		{
			// The order matters: the outgoing template is saved before ProjectTemplate switches to
			// the new selection. Reversing these steps would check the newly selected template
			// instead.
			SaveIfModified();
			ProjectTemplate = _dataGrid.SelectedItem as ProjectTemplate;
		}

		private void SaveIfModified()
		{
			// save changes for existing template
			if(ProjectTemplate?.IsChanged == true)
			{
				// Only a template whose IsChanged is true is saved; a null ProjectTemplate makes
				// the condition false.
				_projectTemplates.Save(ProjectTemplate);
			}
		}

		private void ImportMenuItem_OnClick(object sender, System.Windows.RoutedEventArgs e)
		{
			// The callback receives the imported template, or null if there is none. Only a
			// non-null template is selected in the grid.
			_projectTemplates.Import(t => {
				if(t != null)
				{
					_dataGrid.SelectedItem = t;
				}
			});
		}

		[ExcludeFromCodeCoverage]
		private void OnSizeChanged(object sender, SizeChangedEventArgs e)
		{
			// upper part should not be bigger than half of height
			var maxHeight = ActualHeight / 2;
			var grid = (Grid)sender;
			grid.RowDefinitions[0].MaxHeight = maxHeight;
		}
		#endregion
	}
}
