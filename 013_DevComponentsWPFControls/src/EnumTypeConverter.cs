/*
 * Declares a type converter whose two capability checks hand every query unchanged to the base
 * TypeConverter, so it reports no conversions beyond the base ones.
 */
using System;
using System.ComponentModel;

namespace DevComponents.WPF.Controls
{
	class EnumTypeConverter : TypeConverter
	{
		public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
		{
			return base.CanConvertFrom(context, sourceType);
		}

		public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
		{
			return base.CanConvertTo(context, destinationType);
		}
	}
}
