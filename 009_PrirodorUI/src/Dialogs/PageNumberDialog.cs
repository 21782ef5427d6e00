namespace Prirodor.UI.Dialogs
{
/*================================================================================*/

using System.Windows;
using System.Windows.Input;
using Common;


/*================================================================================*/
public partial class PageNumberDialog
{
	public static readonly DependencyProperty PageNumberProperty = DependencyProperty.Register( nameof(PageNumber), typeof(int?), typeof(PageNumberDialog) );

	public int? PageNumber
	{
		// The value may be null when the input holds no number, so the nullable cast is used
		// rather than an unboxing cast.
		get => GetValue( PageNumberProperty ) as int?;
		set => SetValue( PageNumberProperty, value );
	}



	public PageNumberDialog()
	{
		InitializeComponent();
		// Focus is set on Loaded because the input cannot take focus before the window is shown.
		Loaded += OnDeferLoaded;
	}


	/*--------------------------------------------------------------------------------
	 * Shows a page number entry dialog and returns the page number or null if cancelled.
	 *	@param owner	- parent window
	 *	@param max		- max page number allowed
	 *	@return	page number entered by the user or null
	 *--------------------------------------------------------------------------------*/
	public static int? GetPageNumber( Window owner, int max )
	{
		var d = new PageNumberDialog();
		d._integerUpDown.MaxValue = max;
		Locator.Instance.GetInstance<Base.App.IAppHub>().RegisterWindow( d, owner );
		d.ShowDialog();
		// Closing by Escape or the window frame leaves DialogResult unset, so the caller gets null
		// as "cancelled".
		return d.DialogResult == true ? d.PageNumber : (int?)null;
	}

	private void OnDeferLoaded( object sender, RoutedEventArgs e )
	{
		_integerUpDown.Focus();
	}

	private void IntegerUpDown_OnKeyDown( object sender, KeyEventArgs e )
	{
		if( e.Key == Key.Return )
		{
			// Handled stops Return from reaching other handlers after the dialog has been
			// accepted.
			e.Handled = true;
			DialogResult = true;
			Close();
		}
		if( e.Key == Key.Escape )
		{
			Close();
		}
	}

	private void OnOk( object sender, RoutedEventArgs e )
	{
		DialogResult = true;
		Close();
	}
}
}
