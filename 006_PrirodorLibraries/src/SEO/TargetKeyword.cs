namespace Prirodor.Libraries.SEO
{
	using Prirodor.API;
	using Prirodor.API.Export;
	using Prirodor.API.SEO;
	using Prirodor.Base.App;
	using Prirodor.Libraries.Projects;
	using Common;
	using Common.Res;
	using System.ComponentModel;
	using System.ComponentModel.DataAnnotations;
	using System.Runtime.CompilerServices;
	using System.Xml.Serialization;

	/// <summary>
	/// A keyword the project targets; kept in the project settings like a <see cref="Analysis.StringItem"/>.
	/// </summary>
	public sealed class TargetKeyword : AChangeTracker, INotifyPropertyChanged, IDataErrorInfo, ICloneable<TargetKeyword>, ITargetKeyword, IExportable
	{
		private string keyword;

		[Display(ResourceType = typeof(CommonResources), Name = nameof(CommonResources.TargetKeyword_Keyword))]
		[XmlText]
		[ExportProperty(Identifier = "keyword")]
		public string Keyword
		{
			get => keyword;
			set
			{
				if (value != keyword)
				{
					TrackChange(keyword, value);
					keyword = value;
					OnPropertyChanged();
				}
			}
		}

		[XmlIgnore]
		public bool IsEmpty => string.IsNullOrWhiteSpace(Keyword);

		[XmlIgnore]
		public string this[string columnName]
		{
			get
			{
				if (columnName == nameof(Keyword) && string.IsNullOrWhiteSpace(Keyword))
				{
					return LocalizationHelper.IsRequired(CommonResources.TargetKeyword_Keyword);
				}

				return null;
			}
		}

		[XmlIgnore]
		public string Error => null;

		public event PropertyChangedEventHandler PropertyChanged;

		public TargetKeyword()
		{
		}

		public TargetKeyword(string keyword)
		{
			Keyword = keyword;
		}

		public TargetKeyword Clone()
		{
			var clone = (TargetKeyword)MemberwiseClone();
			clone.PropertyChanged = null;
			return clone;
		}

		public override string ToString()
		{
			return Keyword;
		}

		private void OnPropertyChanged([CallerMemberName] string propertyName = null)
		{
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
		}
	}
}
