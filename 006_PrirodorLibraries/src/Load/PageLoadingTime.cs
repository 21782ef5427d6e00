using Prirodor.API.Export;
using Prirodor.Libraries.Analysis;
using Common.Res;
using System;
using System.ComponentModel.DataAnnotations;
using System.Xml.Serialization;

namespace Prirodor.Libraries.Load
{
    /// <summary>
    /// Загрузочное время страницы.
    /// </summary>
    public class PageLoadingTime : PageItem, Prirodor.API.Load.IPageLoadingTime, Prirodor.API.IExportable
    {
        /// <summary>
        /// Время загрузки ресурсов страницы.
        /// </summary>
        private TimeSpan _ResourcesDownloadTime;

        /// <summary>
        /// Полное время загрузки страницы.
        /// </summary>
        private TimeSpan _TotalDownloadTime;

        /// <summary>
        /// Скорость подключения к серверу в байт/сек.
        /// </summary>
        private long _SpeedBytesPerSecond;

        /// <summary>
        /// Время загрузки исходного кода страницы.
        /// </summary>
        private TimeSpan _SourceDownloadTime;


        /// <summary>
        /// Возвращает строку с языковой версией скорости подключения.
        /// </summary>
        [Display(Name = "PageLoadingTime_SpeedText", ResourceType = typeof(CommonResources))]
        [XmlIgnore]
        [ExportProperty(Identifier = "speed-text")]
        public string SpeedText
        {
            // Formats the stored byte rate through the shared speed helper, so it is read-only,
            // excluded from XML and recomputed on every read.
            get { return Common.TextHelper.ToSpeedString(this.SpeedBytesPerSecond, true); }
        }

        /// <summary>
        /// Возвращает или устанавливает скорость подключения к серверу в байт/сек.
        /// </summary>
        [XmlAttribute("speed")]
        [Display(Name = "PageLoadingTime_SpeedBytesPerSecond", ResourceType = typeof(CommonResources))]
        [ExportProperty]
        public long SpeedBytesPerSecond
        {
            get { return this._SpeedBytesPerSecond; }
            set { this._SpeedBytesPerSecond = value; }
        }


        /// <summary>
        /// Возвращает или устанавливает время загрузки исходного кода страницы.
        /// </summary>
        [Display(Name = "PageLoadingTime_SourceDownloadTime", ResourceType = typeof(CommonResources))]
        [XmlIgnore]
        [ExportProperty(Identifier = "source-time")]
        public TimeSpan SourceDownloadTime
        {
            get { return this._SourceDownloadTime; }
            set { this._SourceDownloadTime = value; }
        }

        /// <summary>
        /// Возвращает или устанавливает в тиках время загрузки исходного кода страницы.
        /// </summary>
        [XmlElement("source")]
        public long SourceDownloadTimeTicks
        {
            // XmlSerializer cannot write a TimeSpan as a number, so the duration is persisted as a
            // tick count under "source"; 1.5 seconds round-trips as 15000000 ticks.
            get { return this.SourceDownloadTime.Ticks; }
            // Goes through the SourceDownloadTime setter so deserialization and code assignment
            // set the same field.
            set { this.SourceDownloadTime = TimeSpan.FromTicks(value); }
        }


        /// <summary>
        /// Возвращает время загрузки исходного кода страницы в секундах.
        /// </summary>
        [Display(Name = "PageLoadingTime_SourceDownloadSeconds", ResourceType = typeof(CommonResources))]
        [XmlIgnore]
        [ExportProperty(Identifier = "source-seconds")]
        public double SourceDownloadSeconds
        {
            // Derived from the stored ticks, so it has no setter and no field of its own; 15000000
            // ticks gives 1.5.
            get { return this.SourceDownloadTime.TotalSeconds; }
        }



        /// <summary>
        /// Возвращает или устанавливает время загрузки ресурсов страницы.
        /// </summary>
        [XmlIgnore]
        [ExportProperty(Identifier = "resources-time")]
        [Display(Name = "PageLoadingTime_ResourcesDownloadTime", ResourceType = typeof(CommonResources))]
        public TimeSpan ResourcesDownloadTime
        {
            get { return this._ResourcesDownloadTime; }
            set
            {
                // Raising events only on a real change avoids redundant notifications when the
                // same value, such as one restored from XML, is assigned again.
                if (value != this._ResourcesDownloadTime)
                {
                    this._ResourcesDownloadTime = value;
                    // The ticks and seconds properties have no fields of their own, so bound views
                    // learn of their change only through these extra notifications; a new property
                    // derived from this time needs its own line here.
                    this.OnPropertyChanged("ResourcesDownloadTime");
                    this.OnPropertyChanged(() => this.ResourcesDownloadTimeTicks);
                    this.OnPropertyChanged(() => this.ResourcesDownloadSeconds);
                }
            }
        }

        /// <summary>
        /// Возвращает или устанавливает в тиках время загрузки ресурсов страницы.
        /// </summary>
        [XmlElement("resources")]
        public long ResourcesDownloadTimeTicks
        {
            // Persisted under "resources" as ticks because the TimeSpan itself is marked
            // XmlIgnore.
            get { return this.ResourcesDownloadTime.Ticks; }
            // Routing through the TimeSpan setter means loading XML also raises the change
            // notifications.
            set { this.ResourcesDownloadTime = TimeSpan.FromTicks(value); }
        }

        /// <summary>
        /// Возвращает время загрузки ресурсов страницы в секундах.
        /// </summary>
        [Display(Name = "PageLoadingTime_ResourcesDownloadSeconds", ResourceType = typeof(CommonResources))]
        [XmlIgnore]
        [ExportProperty(Identifier = "resources-seconds")]
        public double ResourcesDownloadSeconds
        {
            get { return this.ResourcesDownloadTime.TotalSeconds; }
        }



        /// <summary>
        /// Возвращает или устанавливает полное время загрузки страницы.
        /// </summary>
        [Display(Name = "PageLoadingTime_TotalDownloadTime", ResourceType = typeof(CommonResources))]
        [XmlIgnore]
        [ExportProperty(Identifier = "total-time")]
        public TimeSpan TotalDownloadTime
        {
            get { return this._TotalDownloadTime; }
            set
            {
                // Same pattern as the resources time: the change check comes first so that
                // notifications are raised only when the value actually differs.
                if (value != this._TotalDownloadTime)
                {
                    this._TotalDownloadTime = value;
                    // Keeps the ticks and seconds views in step with the stored TimeSpan for
                    // bindings.
                    this.OnPropertyChanged("TotalDownloadTime");
                    this.OnPropertyChanged(() => this.TotalDownloadTimeTicks);
                    this.OnPropertyChanged(() => this.TotalDownloadSeconds);
                }
            }
        }

        /// <summary>
        /// Возвращает или устанавливает в тиках полное время загрузки страницы.
        /// </summary>
        [XmlElement("total")]
        public long TotalDownloadTimeTicks
        {
            // Stored under "total" as a tick count; a zero tick count reads back as TimeSpan.Zero.
            get { return this.TotalDownloadTime.Ticks; }
            set { this.TotalDownloadTime = TimeSpan.FromTicks(value); }
        }


        /// <summary>
        /// Возвращает полное время загрузки страницы в секундах.
        /// </summary>
        [Display(Name = "PageLoadingTime_TotalDownloadSeconds", ResourceType = typeof(CommonResources))]
        [XmlIgnore]
        [ExportProperty(Identifier = "total-seconds")]
        public double TotalDownloadSeconds
        {
            get { return this.TotalDownloadTime.TotalSeconds; }
        }


        /// <summary>
        /// Возвращает строковое представление объекта в виде строки с информацией о времени загрузки ресурсов страницы.
        /// </summary>
        /// <returns>Строковое представление объекта.</returns>
        public override string ToString()
        {
            // The localized format receives the speed text first and the source time in seconds
            // second, so the resource string's placeholders must follow that order; resource and
            // total times are not included.
            return String.Format(
                CommonResources.PageLoadingTime_Text_ToString, 
                Common.TextHelper.ToSpeedString(this.SpeedBytesPerSecond, true),
                this.SourceDownloadTime.TotalSeconds
            );
        }
    }
}
