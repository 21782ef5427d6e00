using System.Linq;
using Common.Res;
using System.ComponentModel;
using System.Xml.Serialization;
using Prirodor.API.Http;
using System.ComponentModel.DataAnnotations;
using Prirodor.API.Load;
using System.Xml.Schema;
using Prirodor.API.Export;
using Common.WPF.Converters;

namespace Prirodor.Libraries.Load
{
    /// <summary>
    /// Представляет загрузку страницы.
    /// </summary>
    public class PageLoad : API.Load.IPageLoad, Prirodor.API.IExportable, INotifyPropertyChanged
    {
        /// <summary>
        /// Текст ошибки времени выполнения
        /// </summary>
        private string _ErrorMessage;

        /// <summary>
        /// Статус исключения исходного класса
        /// </summary>
        private ExceptionStatus _ExceptionStatus;


        /// <summary>
        /// Массив контрольных сумм.
        /// </summary>
        private PageChecksum[] _Checksum;

        /// <summary>
        /// Содержит информацию о ресурсах загруузке, являющихся частью страницы.
        /// </summary>
        private PageLoadingTime[] _LoadingTime;

        /// <summary>
        /// Информация о фактическом и полном объеме контента страницы.
        /// </summary>
        private PageContentSize _ContentSize;


        /// <summary>
        /// Информация об эффективности минификации страницы.
        /// </summary>
        private MinificationResult _Minification;

        /// <summary>
        /// Возвращает или устанавливает текст ошибки времени выполнения.
        /// </summary>
        [Display(Name = "PageLoad_ErrorMessage", ResourceType = typeof(CommonResources))]
        [ExportProperty(typeof(HtmlDecodeConverter), null)]
        [XmlElement("error-message")]
        public string ErrorMessage
        {
            get { return this._ErrorMessage; }
            set { this._ErrorMessage = value; }
        }

        /// <summary>
        /// Возвращает или устанавливает настоящий тип исключения времени выполнения.
        /// </summary>
        [XmlElement("status")]
        [ExportProperty(typeof(EnumLocalizationConverter), null)]
        [Display(Name = "PageLoad_ExceptionStatus", ResourceType = typeof(CommonResources))]
        public ExceptionStatus ExceptionStatus
        {
            get { return this._ExceptionStatus; }
            set { this._ExceptionStatus = value; }
        }


        /// <summary>
        /// Возвращает или задает массив контрольных сумм страницы.
        /// </summary>
        [XmlArray("checksum")]
        [ExportProperty]
        [Display(Name = "PageLoad_Checksum", ResourceType = typeof(CommonResources))]
        [XmlArrayItem("i")]
        public PageChecksum[] Checksum
        {
            // Each checksum is written as an "i" item inside a "checksum" element; XML loading can
            // replace the empty array set in the constructor.
            get { return this._Checksum; }
            set { this._Checksum = value; }
        }

        /// <summary>
        /// Возвращает или задает массив контрольных сумм страницы.
        /// </summary>
        [XmlIgnore]
        API.Load.IPageChecksum[] API.Load.IPageLoad.Checksum
        {
            // The interface view builds a new array on every read, so changes to it do not reach
            // the stored array; a null Checksum makes this throw.
            get { return this.Checksum.Cast<API.Load.IPageChecksum>().ToArray(); }
        }


        /// <summary>
        /// Возвращает количество контрольных сумм.
        /// </summary>
        [XmlIgnore]
        public int ChecksumCount
        {
            // Relies on Checksum not being null; the constructor's empty array gives 0 until
            // something assigns null.
            get { return this.Checksum.Length; }
        }

        /// <summary>
        /// Возвращает или задает информацию о времени загрузки объектов страницы.
        /// </summary>
        [Display(Name = "PageLoad_LoadingTime", ResourceType = typeof(CommonResources))]
        [XmlArrayItem("i")]
        [XmlArray("loading-time")]
        [ExportProperty]
        public PageLoadingTime[] LoadingTime
        {
            get { return this._LoadingTime; }
            set { this._LoadingTime = value; }
        }

        /// <summary>
        /// Возвращает или задает информацию о времени загрузки объектов страницы.
        /// </summary>
        [XmlIgnore]
        API.Load.IPageLoadingTime[] API.Load.IPageLoad.LoadingTime
        {
            // Like the checksum view, this copies into a fresh interface-typed array on each call
            // and fails if LoadingTime is null.
            get { return this.LoadingTime.Cast<API.Load.IPageLoadingTime>().ToArray(); }
        }


        /// <summary>
        /// Возвращает количество данных времени загрузки объектов страницы.
        /// </summary>
        [XmlIgnore]
        public int LoadingTimeCount
        {
            // Also assumes LoadingTime is not null; a fresh instance reports 0.
            get { return this.LoadingTime.Length; }
        }


        /// <summary>
        /// Возвращает или задает информацию о фактическом и полном объеме контента страницы.
        /// </summary>
        [Display(Name = "PageLoad_ContentSize", ResourceType = typeof(CommonResources))]
        [ExportProperty]
        [XmlElement("content-size")]
        public PageContentSize ContentSize
        {
            get { return this._ContentSize; }
            set { this._ContentSize = value; }
        }

        /// <summary>
        /// Возвращает или задает информацию о фактическом и полном объеме контента страницы.
        /// </summary>
        [XmlIgnore]
        IPageContentSize API.Load.IPageLoad.ContentSize
        {
            get { return this.ContentSize; }
        }


        /// <summary>
        /// Возвращает или задает информацию об эффективности минификации страницы.
        /// </summary>
        [ExportProperty]
        [Display(Name = "PageLoad_Minification", ResourceType = typeof(CommonResources))]
        [XmlElement("minification")]
        public MinificationResult Minification
        {
            get { return this._Minification; }
            set { this._Minification = value; }
        }

        /// <summary>
        /// Возвращает или задает информацию об эффективности минификации страницы.
        /// </summary>
        [XmlIgnore]
        IMinificationResult API.Load.IPageLoad.Minification
        {
            get { return this.Minification; }
        }

        /// <summary>
        /// Возвращает количество нормализованных данных.
        /// </summary>
        [XmlIgnore]
        public int MinificationCount
        {
            // Treats the single minification result as a collection of zero or one items, so a
            // count works alongside the array-backed counts.
            get { return this.Minification == null ? 0 : 1; }
        }

        /// <summary>
        /// Событие, которое возникает при изменении значения свойства.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Инициализирует новый экземпляр класса PageLoad.
        /// </summary>
        public PageLoad()
        {
            // Empty arrays rather than null let the count properties and interface casts work on a
            // new instance before any data is loaded.
            this.LoadingTime = new PageLoadingTime[0];
            this.Checksum = new PageChecksum[0];
        }
    }
}
