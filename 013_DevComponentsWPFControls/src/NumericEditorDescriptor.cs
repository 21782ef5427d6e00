/*
 * Configures the property grid's numeric editor. The constructor sets defaults, several of them
 * derived from the system keyboard settings. PrepareEditor adds a range validation rule before
 * handing off to the base class, and the string converter is switched off.
 */
namespace DevComponents.WPF.Controls
{
	using System;
	using System.Windows;
	using System.Windows.Controls;
	using System.Windows.Data;
	using System.Collections;using System.Collections.Generic;using System.Windows.Media;using System.Windows.Shapes;using System.Windows.Automation.Peers;using System.Windows.Automation;using System.Diagnostics;

	public class NumericEditorDescriptor : EditorDescriptor
	{
		#region Constructors

		public NumericEditorDescriptor()
		{
			Increment = Double.NaN;
			Precision = -1;
			MinValue = Double.MinValue;
			MaxValue = Double.MaxValue;
			// SystemParameters.KeyboardDelay runs from 0 to 3, so the first-repeat delay is 250 to
			// 1000 ms; for example, a setting of 1 gives 1 * 250 + 250 = 500.
			RepeatDelay = SystemParameters.KeyboardDelay * 250 + 250;
			// KeyboardSpeed runs from 0 to 31; at 31 this gives floor(1000 / 33.5) = 29 ms between
			// repeats, and at 0 it gives 400 ms.
			RepeatInterval = (Int32)Math.Floor( 1000 / (SystemParameters.KeyboardSpeed + 2.5) );
			EnableInCellEditing = true;
			EnforceMinMax = true;
			RejectNonNumericInput = true;
		}

		#endregion

		#region Public Properties
		#region RejectNonNumericValuesForType

		[Obsolete( "Use RejectNonNumericInput instead." )]
		public Type RejectNonNumericValuesForType { get; set; }

		#endregion

		public bool RejectNonNumericInput { get; set; }
		public bool EnforceMinMax { get; set; }
		public Int32 RepeatDelay { get; set; }
		public Int32 RepeatInterval { get; set; }
		public double MinValue { get; set; }
		public double MaxValue { get; set; }
		public double Precision { get; set; }
		public double Increment { get; set; }


		#endregion

		public override IValueConverter ToStringValueConverter
		{
			get
			{
				// The getter always returns null, whatever was passed to the setter, so this
				// editor gets no string converter from this property.
				return null;
			}
			set
			{
				base.ToStringValueConverter = value;
			}
		}

		public override Style GetEditorStyle( PropertyGridItem property )
		{
			return property.TryFindResource( PropertyGridEditor.DefaultNumericEditorStyleKey )   as Style;
		}

		protected internal override void PrepareEditor( PropertyGridEditor editor )
		{
			// The min/max rule is added only when the user can type into the cell and
			// EnforceMinMax is on.
			if ( EnableInCellEditing && EnforceMinMax )
				ValidationRules.Add( new NumericRangeValidationRule { Maximum = MaxValue, Minimum = MinValue } );
			base.PrepareEditor( editor );
		}

	}
}
