/*
 * Holds the layout options for generated reports: seven fonts, title, page size and padding, logo,
 * the generation timestamp and its format, and the page number placement. It is serialized to XML
 * under a "settings" root, and the explicit interface members expose the same objects as
 * IReportSettings. Every setter that changes a value goes through NotifyPropertyChanged, which
 * raises PropertyChanged and sets the IsChanged dirty flag, except when IsChanged itself is being
 * reported. Font and padding objects are subscribed to as well, so editing one of them in place
 * also marks the settings changed. The constructor applies defaults through the setters and then
 * clears IsChanged, and the indexer reports per-property validation errors for data-bound editors.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Media;
using System.Xml.Serialization;

using Prirodor.API;
using Prirodor.API.Reports;
using Prirodor.Base.UI;

using Common;
using Common.Res;
using System.Windows;
using System.IO;

using JetBrains.Annotations;

namespace Prirodor.Libraries.Reports.Settings
{
    /// <summary>
    /// Members marked XmlIgnore, such as the interface views, PageSizes, LogoFileName and
    /// IsChanged, are left out of the XML document.
    /// </summary>
    [XmlRoot("settings")]
    public sealed class ReportSettings: IReportSettings, INotifyPropertyChanged, IDataErrorInfo
    {
        #region Fields

        private ReportPageSize                                  mPageSize;
        private string                                          mLogoPath;

        private bool                                            mShowGenerationTime;
        private string                                          mDateTimeFormat;

        private bool                                            mShowPageNumbers;
        private PageNumberVerticalPosition                      mPageNumbersVerticalPosition;
        private PageNumberHorizontalPosition                    mPageNumbersHorizontalPosition;

        /// <summary>
        /// Dirty flag. Any notification other than its own sets it, and so does any property change
        /// inside a subscribed font or the padding.
        /// </summary>
        private bool                                            mIsChanged;

        private string                                          mTitle;
        private ReportFont                                      mTextFont;
        private ReportFont                                      mPageNumbersFont;
        private ReportFont                                      mHeadingFont;
        private ReportFont                                      mSecondaryHeadingFont;
        private ReportFont                                      mTitleFont;
        private ReportFont                                      mTableHeadersFont;
        private ReportFont                                      mLinksFont;
        /// <summary>
        /// Holds the list of page sizes to choose from. It is not serialized and is not part of
        /// change tracking.
        /// </summary>
        private ReportPageSize[]                                mPageSizes;
        private PagePadding                                     mPagePadding;

        /// <summary>
        /// Backing delegate for PropertyChanged. The custom event accessors replace it with
        /// compare-and-swap instead of a lock.
        /// </summary>
        private PropertyChangedEventHandler                     mPropertyChanged;

        #endregion

        #region Properties

        [Display(Name = "ReportSettings_TextFont", ResourceType = typeof(CommonResources))]
        [XmlElement("text-font")]
        public ReportFont TextFont
        {
            get { return mTextFont; }
            set
            {
                // This is the static object.Equals, so both-null or the same instance returns
                // early without touching subscriptions or raising a notification.
                if (Equals(value, mTextFont))
                    return;

                // The old font is unsubscribed first, so later edits to a font no longer held here
                // do not mark these settings changed. The handler also stops keeping this instance
                // reachable from the old font.
                if (mTextFont != null)
                    mTextFont.PropertyChanged -= OnChildPropertyChanged;

                mTextFont = value;

                // Once subscribed, in-place edits to the new font, such as size or bold, reach
                // OnChildPropertyChanged and set IsChanged.
                if (mTextFont != null)
                    mTextFont.PropertyChanged += OnChildPropertyChanged;

                // CallerMemberName supplies "TextFont" as the property name, and the call also
                // sets IsChanged.
                NotifyPropertyChanged();
            }
        }
        /// <summary>
        /// Returns the same ReportFont object typed as IReportFont. XmlIgnore keeps this interface
        /// view from being written a second time.
        /// </summary>
        [XmlIgnore]
        IReportFont IReportSettings.TextFont => TextFont;

        [Display(Name = "ReportSettings_TitleFont", ResourceType = typeof(CommonResources))]
        [XmlElement("title-font")]
        public ReportFont TitleFont
        {
            get { return mTitleFont; }
            set
            {
                // Uses the same swap-subscription pattern as TextFont, and the remaining font
                // setters below repeat it.
                if (Equals(value, mTitleFont))
                    return;

                if (mTitleFont != null)
                    mTitleFont.PropertyChanged -= OnChildPropertyChanged;

                mTitleFont = value;

                if (mTitleFont != null)
                    mTitleFont.PropertyChanged += OnChildPropertyChanged;

                NotifyPropertyChanged();
            }
        }
        [XmlIgnore]
        IReportFont IReportSettings.TitleFont => TitleFont;

        [Display(Name = "ReportSettings_HeadingFont", ResourceType = typeof(CommonResources))]
        [XmlElement("heading-font")]
        public ReportFont HeadingFont
        {
            get { return mHeadingFont; }
            set
            {
                if (Equals(value, mHeadingFont))
                    return;

                if (mHeadingFont != null)
                    mHeadingFont.PropertyChanged -= OnChildPropertyChanged;

                mHeadingFont = value;

                if (mHeadingFont != null)
                    mHeadingFont.PropertyChanged += OnChildPropertyChanged;

                NotifyPropertyChanged();
            }
        }
        [XmlIgnore]
        IReportFont IReportSettings.HeadingFont => HeadingFont;

        [Display(Name = "ReportSettings_SecondaryHeadingFont", ResourceType = typeof(CommonResources))]
        [XmlElement("secondary-heading-font")]
        public ReportFont SecondaryHeadingFont
        {
            get { return mSecondaryHeadingFont; }
            set
            {
                if (Equals(value, mSecondaryHeadingFont))
                    return;

                if (mSecondaryHeadingFont != null)
                    mSecondaryHeadingFont.PropertyChanged -= OnChildPropertyChanged;

                mSecondaryHeadingFont = value;

                if (mSecondaryHeadingFont != null)
                    mSecondaryHeadingFont.PropertyChanged += OnChildPropertyChanged;

                NotifyPropertyChanged();
            }
        }
        [XmlIgnore]
        IReportFont IReportSettings.SecondaryHeadingFont => SecondaryHeadingFont;

        [Display(Name = "ReportSettings_PageNumbersFont", ResourceType = typeof(CommonResources))]
        [XmlElement("page-numbers-font")]
        public ReportFont PageNumbersFont
        {
            get { return mPageNumbersFont; }
            set
            {
                if (Equals(value, mPageNumbersFont))
                    return;

                if (mPageNumbersFont != null)
                    mPageNumbersFont.PropertyChanged -= OnChildPropertyChanged;

                mPageNumbersFont = value;

                if (mPageNumbersFont != null)
                    mPageNumbersFont.PropertyChanged += OnChildPropertyChanged;

                NotifyPropertyChanged();
            }
        }
        [XmlIgnore]
        IReportFont IReportSettings.PageNumbersFont => PageNumbersFont;

        [Display(Name = "ReportSettings_TableHeadersFont", ResourceType = typeof(CommonResources))]
        [XmlElement("table-headers-font")]
        public ReportFont TableHeadersFont
        {
            get { return mTableHeadersFont; }
            set
            {
                if (Equals(value, mTableHeadersFont))
                    return;

                if (mTableHeadersFont != null)
                    mTableHeadersFont.PropertyChanged -= OnChildPropertyChanged;

                mTableHeadersFont = value;

                if (mTableHeadersFont != null)
                    mTableHeadersFont.PropertyChanged += OnChildPropertyChanged;

                NotifyPropertyChanged();
            }
        }
        [XmlIgnore]
        IReportFont IReportSettings.TableHeadersFont => TableHeadersFont;

        [Display(Name = "ReportSettings_LinksFont", ResourceType = typeof(CommonResources))]
        [XmlElement("links-font")]
        public ReportFont LinksFont
        {
            get { return mLinksFont; }
            set
            {
                if (Equals(value, mLinksFont))
                    return;

                if (mLinksFont != null)
                    mLinksFont.PropertyChanged -= OnChildPropertyChanged;

                mLinksFont = value;

                if (mLinksFont != null)
                    mLinksFont.PropertyChanged += OnChildPropertyChanged;

                NotifyPropertyChanged();
            }
        }
        [XmlIgnore]
        IReportFont IReportSettings.LinksFont => LinksFont;

        [Display(Name = "ReportSettings_Title", ResourceType = typeof(CommonResources))]
        [XmlElement("title")]
        public string Title
        {
            get { return mTitle; }
            set
            {
                // The string comparison is by value, so assigning an equal title raises nothing
                // and leaves IsChanged alone.
                if (value != mTitle)
                {
                    mTitle = value;
                    NotifyPropertyChanged();
                }
            }
        }

        [Display(Name = "ReportSettings_PageSize", ResourceType = typeof(CommonResources))]
        [XmlElement("page-size")]
        public ReportPageSize PageSize
        {
            get { return mPageSize; }
            set
            {
                // Unlike the fonts, PageSize is compared by reference and is never subscribed to,
                // so edits made inside a page size object do not set IsChanged.
                if (!ReferenceEquals(value, mPageSize))
                {
                    mPageSize = value;
                    NotifyPropertyChanged();
                }
            }
        }
        [XmlElement("page-padding")]
        [Display(Name = "ReportSettings_PagePadding", ResourceType = typeof(CommonResources))]
        public PagePadding PagePadding
        {
            get { return mPagePadding; }
            set
            {
                // Padding follows the font pattern, so editing a padding value in place marks the
                // settings changed.
                if (Equals(value, mPagePadding))
                    return;

                if (mPagePadding != null)
                    mPagePadding.PropertyChanged -= OnChildPropertyChanged;

                mPagePadding = value;

                if (mPagePadding != null)
                    mPagePadding.PropertyChanged += OnChildPropertyChanged;

                NotifyPropertyChanged();
            }
        }
        [XmlIgnore]
        IPagePadding IReportSettings.PagePadding => PagePadding;

        [XmlIgnore]
        IReportPageSize IReportSettings.PageSize => PageSize;
        /// <summary>
        /// A plain property with no notification. Assigning it neither raises PropertyChanged nor
        /// sets IsChanged.
        /// </summary>
        [XmlIgnore]
        public ReportPageSize[] PageSizes
        {
            get { return mPageSizes; }
            set { mPageSizes = value; }
        }
        [Display(Name = "ReportSettings_LogoPath", ResourceType = typeof(CommonResources))]
        [XmlElement("logo-path")]
        public string LogoPath
        {
            get { return mLogoPath; }
            set
            {
                if (value != mLogoPath)
                {
                    mLogoPath = value;
                    NotifyPropertyChanged();
                    // LogoFileName is derived from LogoPath and has no setter, so its change has
                    // to be announced here or bound views would keep showing the old name.
                    NotifyPropertyChanged(() => LogoFileName);
                }
            }
        }
        
        [XmlIgnore]
        public string LogoFileName
        {
            // For example, a LogoPath ending in "\reports.png" gives "reports.png". A null, empty
            // or whitespace path gives an empty string rather than null.
            get { return String.IsNullOrWhiteSpace(LogoPath) ? String.Empty : Path.GetFileName(LogoPath); }
        }
        
        [Display(Name = "ReportSettings_ShowGenerationDateTime", ResourceType = typeof(CommonResources))]
        [XmlElement("show-generation")]
        public bool ShowGenerationDateTime
        {
            get { return mShowGenerationTime; }
            set
            {
                if (value != mShowGenerationTime)
                {
                    mShowGenerationTime = value;
                    NotifyPropertyChanged();
                }
            }
        }

        /// <summary>
        /// The XmlElement and Display attributes are listed in the reverse order here; attribute
        /// order has no effect.
        /// </summary>
        [XmlElement("date-time-format")]
        [Display(Name = "ReportSettings_DateTimeFormat", ResourceType = typeof(CommonResources))]
        public string DateTimeFormat
        {
            get { return mDateTimeFormat; }
            set
            {
                if (value != mDateTimeFormat)
                {
                    mDateTimeFormat = value;
                    NotifyPropertyChanged();
                }
            }
        }

        [Display(Name = "ReportSettings_ShowPageNumbers", ResourceType = typeof(CommonResources))]
        [XmlElement("show-page-numbers")]
        public bool ShowPageNumbers
        {
            get { return mShowPageNumbers; }
            set
            {
                if (value != mShowPageNumbers)
                {
                    mShowPageNumbers = value;
                    NotifyPropertyChanged();
                }
            }
        }

        [Display(Name = "ReportSettings_PageNumbersVerticalPosition", ResourceType = typeof(CommonResources))]
        [XmlElement("page-numbers-vertical-position")]
        public PageNumberVerticalPosition PageNumbersVerticalPosition
        {
            get { return mPageNumbersVerticalPosition; }
            set
            {
                if (value != mPageNumbersVerticalPosition)
                {
                    mPageNumbersVerticalPosition = value;
                    NotifyPropertyChanged();
                }
            }
        }

        [Display(Name = "ReportSettings_PageNumbersHorizontalPosition", ResourceType = typeof(CommonResources))]
        [XmlElement("page-numbers-horizontal-position")]
        public PageNumberHorizontalPosition PageNumbersHorizontalPosition
        {
            get { return mPageNumbersHorizontalPosition; }
            set
            {
                if (value != mPageNumbersHorizontalPosition)
                {
                    mPageNumbersHorizontalPosition = value;
                    NotifyPropertyChanged();
                }
            }
        }

        /// <summary>
        /// XmlSerializer fills properties through these setters after running the constructor, so a
        /// freshly loaded instance can come out with IsChanged true. A caller that wants a clean
        /// state after loading has to reset it.
        /// </summary>
        [XmlIgnore]
        public bool IsChanged
        {
            get { return mIsChanged; }
            set
            {
                // Setting this raises PropertyChanged("IsChanged"). NotifyPropertyChanged skips
                // the dirty-marking step for this one name, which is what lets a value of false
                // stick.
                if (value != mIsChanged)
                {
                    mIsChanged = value;
                    NotifyPropertyChanged();
                }
            }
        }

        #endregion

        #region Events

        /// <summary>
        /// Custom accessors replace the field-like event so that adding and removing handlers is
        /// atomic across threads without taking a lock.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged
        {
            [ MethodImpl(MethodImplOptions.NoInlining) ]
            add
            {
                // The loop starts from a snapshot of the current delegate.
                PropertyChangedEventHandler prevHandler = mPropertyChanged;
                PropertyChangedEventHandler currentHandler;
                PropertyChangedEventHandler newHandler;
                do
                {
                    currentHandler = prevHandler;
                    // Delegate.Combine builds a new immutable delegate, and combining with a null
                    // current value just yields value itself.
                    newHandler = (PropertyChangedEventHandler)Delegate.Combine(currentHandler, value);
                    // The new delegate is stored only if the field still holds the snapshot.
                    // Otherwise CompareExchange returns what another thread stored in the
                    // meantime.
                    prevHandler = Interlocked.CompareExchange(ref mPropertyChanged, newHandler, currentHandler);
                } while ((object)prevHandler != (object)currentHandler);
            }
            [ MethodImpl(MethodImplOptions.NoInlining) ]
			remove
            {
                PropertyChangedEventHandler prevHandler = mPropertyChanged;
                PropertyChangedEventHandler currentHandler;
                PropertyChangedEventHandler newHandler;
                do
                {
                    currentHandler = prevHandler;
                    // Delegate.Remove drops the last occurrence of value. If value is not present
                    // it returns the current delegate unchanged, and removing the only handler
                    // yields null.
                    newHandler = (PropertyChangedEventHandler)Delegate.Remove(currentHandler, value);
                    prevHandler = Interlocked.CompareExchange(ref mPropertyChanged, newHandler, currentHandler);
                } while ((object)prevHandler != (object)currentHandler);
            }
        }

        #endregion

        #region .ctor

        /// <summary>
        /// Each assignment below runs its setter, so each one raises a notification and sets
        /// IsChanged. That is why the flag is cleared last.
        /// </summary>
        public ReportSettings()
        {
            TextFont                        = new ReportFont(AppFonts.ReportsFont, 10);
            HeadingFont                     = new ReportFont(AppFonts.ReportsFont, 16);
            SecondaryHeadingFont            = new ReportFont(AppFonts.ReportsFont, 13);
            TitleFont                       = new ReportFont(AppFonts.ReportsFont, 26);
            // The initializer sets Bold before the font is assigned and subscribed, so that change
            // never reaches OnChildPropertyChanged.
            TableHeadersFont                = new ReportFont(AppFonts.ReportsFont, 10) {Bold = true};
            PageNumbersFont                 = new ReportFont(AppFonts.ReportsFont, 10);
            // Passes 10 explicitly, overriding CreateLinksFont's default size of 14.
            LinksFont                       = CreateLinksFont(10);
            // The list of sizes is assigned before PageSize, which is then set to one of the sizes
            // provided by ReportPageSizes.
            PageSizes                       = ReportPageSizes.Sizes;
            PagePadding                     = new PagePadding(2.0, 2.0, 2.0, 3.0);
            PageSize                        = ReportPageSizes.A4;
            ShowGenerationDateTime          = true;
            // In a .NET custom format string, "/" is replaced by the current culture's date
            // separator, so the printed separator depends on the culture.
            DateTimeFormat                  = "yyyy/MM/dd HH:mm";
            ShowPageNumbers                 = true;
            // The default points at a file in the execution folder. If that file is absent, the
            // indexer reports a missing-logo error for LogoPath.
            LogoPath                        = Path.Combine(AppHelper.GetExecutionFolder(), "reports.png");
            PageNumbersVerticalPosition     = PageNumberVerticalPosition.Bottom;
            PageNumbersHorizontalPosition   = PageNumberHorizontalPosition.Center;
            // This has to stay last. Moving any default assignment after it would leave a new
            // instance marked as changed.
            IsChanged                       = false;
        }
        /// <summary>
        /// No property name is forwarded from the child. Listeners only see "IsChanged", and only
        /// when the flag flips from false to true.
        /// </summary>
        private void OnChildPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            IsChanged = true;
        }

        /// <summary>
        /// Builds an underlined blue font. The default size of 14 applies only when no size is
        /// passed.
        /// </summary>
        private static ReportFont CreateLinksFont(double size = 14)
            => new ReportFont(AppFonts.ReportsFont, size) {Underline = true, FontColor = Colors.Blue};

        #endregion

        #region Props Change Notification

        [ MethodImpl(MethodImplOptions.NoInlining) ]
        [ NotifyPropertyChangedInvocator ]
        private void NotifyPropertyChanged ([CallerMemberName] string propertyName = null)
        {
            // Without this check, setting IsChanged to false would call back here and set it
            // straight back to true. Tracing it: IsChanged = false stores false, then
            // Notify("IsChanged") would assign true again.
            if (propertyName != ReflectionHelper.GetPropertyName( () => IsChanged ))
				IsChanged = true;
            // The field is read once, so a handler removed on another thread during this call
            // cannot cause a null invocation.
            mPropertyChanged?.Invoke (this, new PropertyChangedEventArgs (propertyName));
        }

        /// <summary>
        /// Turns a lambda such as () =&gt; LogoFileName into the property name string that the
        /// other overload expects.
        /// </summary>
        [ MethodImpl(MethodImplOptions.NoInlining) ]
        private void NotifyPropertyChanged<T> (System.Linq.Expressions.Expression<Func<T>> expr)
        {
            // Because this forwards to the main overload, notifications raised this way also set
            // IsChanged.
            NotifyPropertyChanged ( ReflectionHelper.GetPropertyName(expr) );
        }

        #endregion

        #region IDataErrorInfo

        [XmlIgnore]
        public string this[string columnName]
        {
            // Follows the IDataErrorInfo contract: the caller passes a property name, gets an
            // error message back, and null means valid. The checks run in order, and the first one
            // that matches returns.
            [ MethodImpl(MethodImplOptions.NoInlining) ]
            get
            {
                //Padding
                if (columnName == ReflectionHelper.GetPropertyName( () => PagePadding ) && PagePadding == null)
                    return CommonResources.ReportSettings_Error_PagePadding;
                //Page size
                if (columnName == ReflectionHelper.GetPropertyName( () => PageSize ) && PageSize == null)
                    return CommonResources.ReportSettings_Error_PageSize;
                //Text Font
                if (columnName == ReflectionHelper.GetPropertyName( () => TextFont ))
                {
                    // A missing font has its own message, separate from a font that exists but
                    // fails its own validation.
                    if (TextFont == null)
                        return CommonResources.ReportSettings_Error_TextFontEmpty;

                    IDataErrorInfo info = TextFont;
                    // Collects the nested font's own IDataErrorInfo errors. Only the first one is
                    // embedded into the outer message through String.Format.
                    string[] errors = ReflectionHelper.GetErrors(info);
                    if (errors.Length > 0)
                        return String.Format(CommonResources.ReportSettings_Error_TextFont, errors.First());
                }
                //Title Font
                if (columnName == ReflectionHelper.GetPropertyName( () => TitleFont ))
                {
                    if (TitleFont == null)
                        return CommonResources.ReportSettings_Error_TitleFontEmpty;

                    IDataErrorInfo info = TitleFont;
                    string[] errors = ReflectionHelper.GetErrors(info);
                    if (errors.Length > 0)
                        return String.Format(CommonResources.ReportSettings_Error_TitleFont, errors.First());
                }
                //Heading Font
                if (columnName == ReflectionHelper.GetPropertyName( () => HeadingFont ))
                {
                    if (HeadingFont == null)
                        return CommonResources.ReportSettings_Error_HeadingFontEmpty;

                    IDataErrorInfo info = HeadingFont;
                    string[] errors = ReflectionHelper.GetErrors(info);
                    if (errors.Length > 0)
                        return String.Format(CommonResources.ReportSettings_Error_HeadingFont, errors.First());
                }
                //Page numbers Font
                if (columnName == ReflectionHelper.GetPropertyName( () => PageNumbersFont ))
                {
                    if (PageNumbersFont == null)
                        return CommonResources.ReportSettings_Error_PageNumbersFontEmpty;

                    IDataErrorInfo info = PageNumbersFont;
                    string[] errors = ReflectionHelper.GetErrors(info);
                    if (errors.Length > 0)
                        return String.Format(CommonResources.ReportSettings_Error_PageNumbersFont, errors.First());
                }
                // An empty or whitespace logo path is accepted as valid; only a non-blank path is
                // checked.
                if (columnName == ReflectionHelper.GetPropertyName( () => LogoPath ))
                    if (!(String.IsNullOrWhiteSpace(LogoPath)))
                    {
                        Uri uri;
                        // The path must parse as an absolute URI. For example, a bare relative
                        // "logo.png" fails here, while a rooted Windows path parses as a file URI
                        // and moves on to the existence check.
                        if (!Uri.TryCreate(LogoPath, UriKind.Absolute, out uri))
                            return TextHelper.StringFormat( CommonResources.ReportSettings_Error_InvalidLogoPath, LogoPath );
                        // This check hits the file system each time the indexer is queried for
                        // LogoPath, so the result can change without any property change.
                        if (!File.Exists(LogoPath))
                            return TextHelper.StringFormat( CommonResources.ReportSettings_Error_LogoPathNotExists, LogoPath );
                    }
                // Null means no error for the requested property name, including names that none
                // of the checks above handle.
                return null;
            }
        }
        /// <summary>
        /// The object-level error is always null. All messages are reported per property through
        /// the indexer.
        /// </summary>
        [XmlIgnore]
        public string Error { get { return null; } }

        #endregion
    }
}
