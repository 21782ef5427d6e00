using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using Prirodor.Base.Dialogs;
using Common;
using Common.Res;

namespace Prirodor.UI.Dialogs
{
	/// <summary>
	/// Interaction logic for ConfirmLicenseWindow.xaml.
	/// </summary>
	public partial class ConfirmLicenseWindow : WindowBase
	{
		private Guid _id;
		private string _email = string.Empty;

		/// <summary>
		/// Initializes a new instance of the <see cref="ConfirmLicenseWindow"/> class.
		/// </summary>
		[ExcludeFromCodeCoverage]
		public ConfirmLicenseWindow()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Prompts user for license id and email.
		/// </summary>
		/// <param name="id">The entered license id.</param>
		/// <param name="email">The entered email.</param>
		/// <returns>True if the user confirmed the input.</returns>
		public static bool Open(out Guid id, out string email)
		{
			var win = new ConfirmLicenseWindow();
			// A null result from closing the window counts as cancelled.
			var result = win.ShowDialog() ?? false;

			// Outputs are always set, and stay empty unless OK succeeded.
			id = Guid.Empty;
			email = string.Empty;
			if(result)
			{
				id = win._id;
				email = win._email;
			}

			return result;
		}

		void OnCancelClick(object sender, RoutedEventArgs e)
		{
			DialogResult = false;
			Close();
		}

		void OnOKClick(object sender, RoutedEventArgs e)
		{
			// The id is parsed straight into the field, so a bad value leaves the dialog open with
			// an error and _id at Guid.Empty.
			if(!Guid.TryParse((_licenseIdTextBox.Text ?? string.Empty).Trim(), out _id))
			{
				_errorLabel.Content = CommonResources.ConfirmLicenseWindow_Text_InvalidFormatId;
				return;
			}
			if(!TextHelper.EmailRegex.IsMatch((_emailTextBox.Text ?? string.Empty).Trim()))
			{
				_errorLabel.Content = CommonResources.ConfirmLicenseWindow_Text_InvalidFormatEmail;
				return;
			}

			// The e-mail is stored trimmed, matching the check just done.
			_email = (_emailTextBox.Text ?? string.Empty).Trim();
			DialogResult = true;
			Close();
		}
	}
}
