/*
 * Edits one FindSimilarPagesSetupItem taken from DataContext. The algorithm and operator combo
 * boxes are filled from enum descriptions when the control is built. The source combo box gets the
 * ItemsSource value once, at Loaded. Clicking the remove button raises Remove so the owner can
 * drop this item.
 */
using System;
using System.Collections;
using System.Windows;
using System.Windows.Controls;
using Prirodor.Base.Controls;
using Common;

namespace Prirodor.Extensions.FindSimilarPages
{
    public partial class SetupItemControl
	{

        public static readonly DependencyProperty ItemsSourceProperty
	        = DependencyProperty.Register("ItemsSource", typeof(IEnumerable), typeof(SetupItemControl));
        public IEnumerable ItemsSource
        {
	        get { return GetValue(ItemsSourceProperty) as IEnumerable; }
	        set
	        {
		        if (value == null)
		        {
			        // A null assignment clears the local value instead of storing null, so the
			        // property reverts to its default.
			        ClearValue(ItemsSourceProperty);
		        }
		        else
		        {
			        SetValue(ItemsSourceProperty, value);
		        }
	        }
        }

	    public FindSimilarPagesSetupItem Item => DataContext as FindSimilarPagesSetupItem;

	    public SetupItemControl()
        {
			InitializeComponent();
			Loaded += OnLoaded;

	        _algorithmComboBox.ItemsSource = EnumDescription<SimilarityAlgorithm>.Generate();
			_operatorComboBox.ItemsSource = EnumDescription<OperatorEquality>.Generate();
        }

	    public event EventHandler Remove;

	    private void RemoveButton_OnMouseClick(object sender, RoutedEventArgs e)
	    {
            RaiseRemove();
		}

        private void RaiseRemove()
        {
            Remove?.Invoke(this, EventArgs.Empty);
        }

	    private void AlgorithmComboBox_OnSelectionChanged(object sender, SelectionChangedEventArgs e)
	    {
			// Reads Item.Algorithm, so the description follows the algorithm held in the bound
			// item.
			_descriptionTextBlock.Text = EnumHelper.GetDescription(Item.Algorithm);
	    }

		private void OnLoaded(object sender, RoutedEventArgs e)
		{
			// ItemsSource is copied only here; a value assigned after Loaded does not reach the
			// combo box.
			_sourceComboBox.ItemsSource = ItemsSource;
		}
	}
}
