/*
 * Models a DNS list entry that is either a top-level list with its own hostname, or a return-code
 * entry that is held in another entry's ReturnCodes collection and refers to it through Parent.
 * ListType, InputType, Operator, Website and AllowsTxtRecord fall back to the parent's value when
 * their own field is null, and their setters store null when the value matches what the parent
 * already gives, so only real overrides are kept. Setting ReturnCode re-parses it into derived
 * range properties and a validity flag. The IDataErrorInfo indexer reads all of these to produce
 * per-property messages, and every setter reports changes through OnPropertyChanged.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using System.Xml.Serialization;
using Prirodor.API;
using Prirodor.API.Domains;
using Prirodor.API.Export;
using Common;
using Common.Res;
using JetBrains.Annotations;

namespace Prirodor.Libraries.Settings
{
    public class DnsList : IDnsList, IExportable, INotifyPropertyChanged, IDataErrorInfo
    {
        #region Private fields

        [NotNull] static readonly Regex returnCodeRegex = new Regex(
            @"(?<subnet4>127\.0\.0\.\d{1,3})-(?<subnet4End>\d{1,3})",
            RegexOptions.Compiled);

        /// <summary>
        /// Created once in the constructor and never replaced; the ReturnCodes property has only a
        /// getter, so XmlSerializer adds deserialized "i" items to this same instance.
        /// </summary>
        [NotNull] private readonly ObservableCollection<DnsList> returnCodes;
        private DnsList parent;
        private string hostname;
        private string name;
        private DnsListType? listType;
        private DnsListInputType? inputType;
        private string returnCode;
        private string @operator;
        private string website;
        private bool? allowsTxtRecord;
        private bool isReturnCodeRange;
        private string returnCodeRangeStart;
        private string returnCodeRangeEnd;
        private bool isValidReturnCode;
        /// <summary>
        /// Set only by CloneForResult. ParentSpecified follows the XmlSerializer "Specified"
        /// convention, so the parent element is written only for clones.
        /// </summary>
        private bool parentSpecified;
        /// <summary>
        /// Backing delegate for PropertyChanged, updated only through the compare-and-swap loops in
        /// the event accessors.
        /// </summary>
        private PropertyChangedEventHandler propertyChanged;

        #endregion

        #region Public properties

        [XmlElement("parent")]
        public DnsList Parent
        {
            [DebuggerStepThrough]
            get { return parent; }
            [DebuggerStepThrough]
            set
            {
                // DnsList does not override Equals, so this compares references.
                if (Equals(value, parent))
                    return;

                parent = value;
                OnPropertyChanged();
            }
        }

        [XmlIgnore]
        public bool ParentSpecified
        {
            [DebuggerStepThrough]
            get { return parentSpecified; }
        }

        [XmlElement("hostname")]
        [ExportProperty]
        [Display(Name = nameof(CommonResources.DnsList_Hostname), ResourceType = typeof(CommonResources))]
        public string Hostname
        {
            [DebuggerStepThrough]
            get { return hostname; }
            [DebuggerStepThrough]
            set
            {
                if (value == hostname)
                    return;

                hostname = value;
                OnPropertyChanged();
            }
        }

        [XmlElement("name")]
        [ExportProperty]
        [Display(Name = nameof(CommonResources.DnsList_Name), ResourceType = typeof(CommonResources))]
        public string Name
        {
            [DebuggerStepThrough]
            get { return name; }
            [DebuggerStepThrough]
            set
            {
                if (value == name)
                    return;

                name = value;
                OnPropertyChanged();
            }
        }

        [XmlElement("list-type")]
        [ExportProperty]
        [Display(Name = nameof(CommonResources.DnsList_ListType), ResourceType = typeof(CommonResources))]
        public DnsListType? ListType
        {
            // The fallback repeats up the chain because Parent.ListType does the same lookup; the
            // result is null only when no entry in the chain has a value.
            [DebuggerStepThrough]
            get { return listType ?? Parent?.ListType; }
            [DebuggerStepThrough]
            set
            {
                // Keeps the child inheriting. If the parent's effective type is X and X is
                // assigned here, the field stays null and the getter still returns X, so it
                // follows any later change on the parent.
                if (Parent != null && Parent.ListType == value)
                    value = null;

                if (value == listType)
                    return;

                listType = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// .Value throws InvalidOperationException when neither this entry nor any parent has a
        /// type; the validation indexer reports that state as a missing ListType.
        /// </summary>
        [XmlIgnore]
        DnsListType IDnsList.ListType { get { return ListType.Value; } }

        [XmlElement("input-type")]
        [ExportProperty]
        [Display(Name = nameof(CommonResources.DnsList_InputType), ResourceType = typeof(CommonResources))]
        public DnsListInputType? InputType
        {
            [DebuggerStepThrough]
            get { return inputType ?? Parent?.InputType; }
            [DebuggerStepThrough]
            set
            {
                // Any value given to a child is discarded, so an entry with a parent always
                // reports its parent's input type. Parent must be set first for this to take
                // effect, as CloneForResult does.
                if (Parent != null)
                    value = null;

                if (value == inputType)
                    return;

                inputType = value;
                OnPropertyChanged();
            }
        }

        [XmlIgnore]
        DnsListInputType IDnsList.InputType { get { return InputType.Value; } }

        [XmlElement("return-code")]
        [ExportProperty]
        [Display(Name = nameof(CommonResources.DnsList_ReturnCode), ResourceType = typeof(CommonResources))]
        public string ReturnCode
        {
            [DebuggerStepThrough]
            get { return returnCode; }
            [DebuggerStepThrough]
            set
            {
                if (value == returnCode)
                    return;

                returnCode = value;
                OnPropertyChanged();
                // Runs after the ReturnCode notification, so the derived range and validity
                // properties are refreshed on every real change to the code.
                UpdateReturnCodeRange();
            }
        }

        [XmlElement("operator")]
        [ExportProperty]
        [Display(Name = nameof(CommonResources.DnsList_Operator), ResourceType = typeof(CommonResources))]
        public string Operator
        {
            [DebuggerStepThrough]
            get { return @operator ?? Parent?.Operator; }
            [DebuggerStepThrough]
            set
            {
                if (Parent != null && Parent.Operator == value)
                    value = null;

                if (value == @operator)
                    return;

                @operator = value;
                OnPropertyChanged();
            }
        }

        [XmlElement("website")]
        [ExportProperty]
        [Display(Name = nameof(CommonResources.DnsList_Website), ResourceType = typeof(CommonResources))]
        public string Website
        {
            [DebuggerStepThrough]
            get { return website ?? Parent?.Website; }
            [DebuggerStepThrough]
            set
            {
                if (Parent != null && Parent.Website == value)
                    value = null;

                if (value == website)
                    return;

                website = value;
                OnPropertyChanged();
            }
        }

        [XmlElement("txt")]
        [ExportProperty]
        [Display(Name = nameof(CommonResources.DnsList_AllowsTxtRecord), ResourceType = typeof(CommonResources))]
        public bool? AllowsTxtRecord
        {
            [DebuggerStepThrough]
            get { return allowsTxtRecord ?? Parent?.AllowsTxtRecord; }
            [DebuggerStepThrough]
            set
            {
                if (Parent != null && Parent.AllowsTxtRecord == value)
                    value = null;

                if (value == allowsTxtRecord)
                    return;

                allowsTxtRecord = value;
                OnPropertyChanged();
            }
        }

        [XmlIgnore]
        bool IDnsList.AllowsTxtRecord { get { return AllowsTxtRecord.Value; } }

        [XmlArray("return-codes")]
        [XmlArrayItem("i")]
        [Display(Name = nameof(CommonResources.DnsList_ReturnCodes), ResourceType = typeof(CommonResources))]
        public ObservableCollection<DnsList> ReturnCodes { [DebuggerStepThrough] get { return returnCodes; } }

        /// <summary>
        /// Tells XmlSerializer to write the return-codes element only when at least one child
        /// exists.
        /// </summary>
        [XmlIgnore]
        public bool ReturnCodesSpecified { [DebuggerStepThrough] get { return ReturnCodes.Count > 0; } }

        [XmlIgnore]
        public bool IsReturnCodeRange
        {
            [DebuggerStepThrough]
            get { return isReturnCodeRange; }
            [DebuggerStepThrough]
            private set
            {
                if (value == isReturnCodeRange)
                    return;

                isReturnCodeRange = value;
                OnPropertyChanged();
            }
        }

        [XmlIgnore]
        public string ReturnCodeRangeStart
        {
            [DebuggerStepThrough]
            get { return returnCodeRangeStart; }
            [DebuggerStepThrough]
            private set
            {
                if (value == returnCodeRangeStart)
                    return;

                returnCodeRangeStart = value;
                OnPropertyChanged();
            }
        }

        [XmlIgnore]
        public string ReturnCodeRangeEnd
        {
            [DebuggerStepThrough]
            get { return returnCodeRangeEnd; }
            [DebuggerStepThrough]
            private set
            {
                if (value == returnCodeRangeEnd)
                    return;

                returnCodeRangeEnd = value;
                OnPropertyChanged();
            }
        }

        [XmlIgnore]
        private bool IsValidReturnCode
        {
            [DebuggerStepThrough]
            get { return isValidReturnCode; }
            [DebuggerStepThrough]
            set
            {
                if (value == isValidReturnCode)
                    return;

                isValidReturnCode = value;
                OnPropertyChanged();
            }
        }

        [XmlIgnore]
        public string AsString
        {
            [DebuggerStepThrough]
            get { return ToString(); }
        }

        #endregion

        #region IDataErrorInfo members

        [XmlIgnore]
        public string this[string columnName]
        {
            get
            {
                // A hostname is required only for top-level entries. Children are identified by
                // their return code instead, which is checked further down.
                if(columnName==ReflectionHelper.GetPropertyName(() => Hostname) && Parent == null && !NetHelper.IsHostname(Hostname))
                    return Prirodor.Base.App.LocalizationHelper.IsRequired(CommonResources.DnsList_Hostname);

                if (columnName == ReflectionHelper.GetPropertyName(() => Name) && string.IsNullOrWhiteSpace(Name))
                    return Prirodor.Base.App.LocalizationHelper.IsRequired(CommonResources.DnsList_Name);

                // Checks the effective value, so a child without its own type still passes when
                // its parent has one.
                if (columnName == ReflectionHelper.GetPropertyName(() => ListType) && ListType == null)
                    return Prirodor.Base.App.LocalizationHelper.IsRequired(CommonResources.DnsList_ListType);

                if (columnName == ReflectionHelper.GetPropertyName(() => InputType) && InputType == null)
                    return Prirodor.Base.App.LocalizationHelper.IsRequired(CommonResources.DnsList_InputType);

                if (columnName == ReflectionHelper.GetPropertyName(() => AllowsTxtRecord) && AllowsTxtRecord == null)
                    return Prirodor.Base.App.LocalizationHelper.IsRequired(CommonResources.DnsList_AllowsTxtRecord);

                // IsValidReturnCode is set only by UpdateReturnCodeRange. An empty or unparsable
                // code on a child therefore reports the return code as required.
                if (columnName == ReflectionHelper.GetPropertyName(() => ReturnCode) && Parent != null && !IsValidReturnCode)
                    return Prirodor.Base.App.LocalizationHelper.IsRequired(CommonResources.DnsList_ReturnCode);
                
                // Puts nested failures on the parent. If any child reports errors through
                // ReflectionHelper.HasErrors, the ReturnCodes column shows the general message.
                if (columnName == ReflectionHelper.GetPropertyName(() => ReturnCodes) && ReturnCodes.Any(i => ReflectionHelper.HasErrors(i)))
                    return CommonResources.DnsList_Error_ReturnCodes;

                // The website is optional and is checked only when the effective value, which may
                // come from the parent, is non-empty.
                if (columnName == ReflectionHelper.GetPropertyName(() => Website) && !string.IsNullOrEmpty(Website) && !TextHelper.IsUrl(Website))
                    return Prirodor.Base.App.LocalizationHelper.InvalidUrl(CommonResources.DnsList_Website);

                return null;
            }
        }

        /// <summary>
        /// Whole-object errors are never reported; every message comes from the indexer.
        /// </summary>
        [XmlIgnore]
        public string Error { get { return null; } }

        #endregion

        #region INotifyPropertyChanged

        public event PropertyChangedEventHandler PropertyChanged
        {
            [DebuggerStepThrough]
            add
            {
                var original = propertyChanged;
                PropertyChangedEventHandler current;

                // Takes a snapshot of the delegate, builds the combined one and swaps it in only
                // if the field still holds the snapshot. Otherwise it retries with the newer
                // value, so concurrent subscriptions are not lost.
                do
                {
                    current = original;
                    original = System.Threading.Interlocked.CompareExchange(ref propertyChanged, current + value, current);
                } while (original != current);
            }
            [DebuggerStepThrough]
            remove
            {
                var original = propertyChanged;
                PropertyChangedEventHandler current;

                // Same retry loop as add, removing the handler instead of combining it.
                do
                {
                    current = original;
                    original = System.Threading.Interlocked.CompareExchange(ref propertyChanged, current - value, current);
                } while (original != current);
            }
        }

        #endregion

        [DebuggerStepThrough]
        public DnsList()
        {
            this.returnCodes = new Observable<DnsList>();
            // Adding or removing children raises PropertyChanged for ReturnCodes, which lets
            // listeners re-query its validation.
            this.returnCodes.CollectionChanged += ReturnCodesOnCollectionChanged;
        }

        [DebuggerStepThrough]
        public DnsList CloneForResult()
        {
            // Copies raw fields rather than effective values and clones the parent chain
            // recursively. Return codes are not copied. The initializer sets Parent before the
            // other properties, so their setters normalize against the cloned parent: for example,
            // InputType on a clone with a parent becomes null. Assigning ReturnCode also
            // recomputes the range properties on the clone.
            return new DnsList
            {
                parentSpecified = true,
                Parent = parent?.CloneForResult(),
                Hostname = hostname,
                Name = name,
                InputType = inputType,
                ListType = listType,
                AllowsTxtRecord = allowsTxtRecord,
                ReturnCode = returnCode,
                Operator = @operator,
                Website = website
            };
        }

        [DebuggerStepThrough]
        public override string ToString()
        {
            // An entry with neither a hostname nor a return code shows the empty-brackets text.
            if (Hostname == null && ReturnCode == null)
                return CommonResources.Brackets_Empty;

            return Hostname ?? string.Format("{0} / {1}", Parent.Hostname, ReturnCode);
        }

        [DebuggerStepThrough]
        private void UpdateReturnCodeRange()
        {
            // Clears every derived value first, so an emptied or invalid code leaves no stale
            // range behind. A blank code ends with all four values false or null.
            IsReturnCodeRange = false;
            ReturnCodeRangeStart = null;
            ReturnCodeRangeEnd = null;
            IsValidReturnCode = false;

            if (string.IsNullOrWhiteSpace(ReturnCode))
                return;

            // A dash alone decides which parse is tried. A string with a dash that does not fit
            // the pattern is not treated as a single address.
            IsReturnCodeRange = ReturnCode.Contains("-");

            if (!IsReturnCodeRange)
            {
                IPAddress ipAddress;

                if (IPAddress.TryParse(ReturnCode, out ipAddress))
                {
                    ReturnCodeRangeStart = ReturnCode;
                    ReturnCodeRangeEnd = ReturnCode;
                    IsValidReturnCode = true;
                }
            }
            else
            {
                var match = returnCodeRegex.Match(ReturnCode);

                // When the pattern fails, IsReturnCodeRange is reset to false and
                // IsValidReturnCode stays false, so validation flags the code.
                if (match.Success)
                {
                    var subnet4 = match.Groups["subnet4"].Value;
                    var subnet4End = match.Groups["subnet4End"].Value;

                    ReturnCodeRangeStart = subnet4;
                    ReturnCodeRangeEnd = subnet4.Substring(0, subnet4.LastIndexOf(".", StringComparison.Ordinal) + 1) + subnet4End;
                    IsValidReturnCode = true;
                }
                else
                    IsReturnCodeRange = false;
            }
        }

        [DebuggerStepThrough]
        private void ReturnCodesOnCollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            // Reports the collection as a ReturnCodes property change, named through the same
            // helper used in the validation indexer.
            OnPropertyChanged(ReflectionHelper<DnsList>.GetPropertyName(i => i.ReturnCodes));
        }

        [DebuggerStepThrough, NotifyPropertyChangedInvocator]
        private void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            // Reads the backing field once, so a handler removed between the null check and the
            // call cannot cause a null invocation.
            propertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
