/*
 * Provides a filter of type None that passes every value and cannot be saved or restored, because
 * Serialize and Deserialize both throw NotSupportedException.
 */
namespace Prirodor.Base.DataFilters
{
	using System;
	using System.Windows;

	public class NoFilter : BaseFilter
	{
		static NoFilter()
		{
			DefaultStyleKeyProperty.OverrideMetadata(
				typeof(NoFilter),
				new FrameworkPropertyMetadata(typeof(NoFilter)));
		}

		public NoFilter()
			: base(FilterType.None)
		{
		}

		public override bool Pass(object value)
		{
			return true;
		}

		public override void Serialize(DataFilterProperties obj)
		{
			throw new NotSupportedException();
		}

		public override void Deserialize(DataFilterProperties obj)
		{
			throw new NotSupportedException();
		}
	}
}
