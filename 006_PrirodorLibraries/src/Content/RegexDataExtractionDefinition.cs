/*
 * Holds one regular-expression rule for extracting data, with an optional display alias,
 * RegexOptions and a target, and keeps a compiled Regex in step with the pattern. Each setter
 * records the old and new value through TrackChange and raises change notifications only when the
 * value really differs. Parse builds RegexObj from Definition and Options and sets IsValid, and
 * changing Options calls it again. Title follows Alias or Definition. Equality and hashing use
 * only the four stored settings, never the compiled object.
 */
using Prirodor.API.Content;
using Common;
using System;
using System.ComponentModel.DataAnnotations;
using System.Linq.Expressions;
using System.Text.RegularExpressions;
using System.Xml.Serialization;
using Res = Common.Res;

namespace Prirodor.Libraries.Content
{
    public class RegexDataExtractionDefinition : DataExtractionDefinition, IRegexDataExtractionDefinition, ICloneable<RegexDataExtractionDefinition>
    {
        private string _Alias;
        private RegexOptions _Options;
        private RegexDataExtractionTarget _Target;
        private Regex _RegexObj;

        [Display(Name = nameof(Res.CommonResources.RegexDataExtractionDefinition_Alias), ResourceType = typeof(Res.CommonResources))]
        [API.Export.ExportProperty]
        [XmlElement("alias")]
        public string Alias
        {
            get => _Alias;
            set
            {
                if (value != _Alias)
                {
                    // The change is recorded before the field is overwritten, so the previous
                    // value is still available. Title is also notified because it falls back on
                    // Alias.
                    TrackChange(_Alias, value, nameof(Alias));
                    _Alias = value;
                    OnPropertyChanged(nameof(Alias));
                    OnPropertyChanged(() => Title);
                }
            }
        }

        [API.Export.ExportProperty]
        [Display(Name = nameof(Res.CommonResources.RegexDataExtractionDefinition_Options), ResourceType = typeof(Res.CommonResources))]
        [XmlElement("options")]
        public RegexOptions Options
        {
            get => _Options;
            set
            {
                if (value != _Options)
                {
                    TrackChange(_Options, value, nameof(Options));
                    _Options = value;
                    OnPropertyChanged(nameof(Options));
                    // This rebuilds RegexObj so the compiled pattern matches the new options. An
                    // option combination that the Regex constructor rejects leaves IsValid false
                    // and RegexObj null.
                    Parse();
                }
            }
        }

        [XmlElement("target")]
        [API.Export.ExportProperty(typeof(Common.WPF.Converters.EnumLocalizationConverter))]
        [Display(Name = nameof(Res.CommonResources.RegexDataExtractionDefinition_Target), ResourceType = typeof(Res.CommonResources))]
        public RegexDataExtractionTarget Target
        {
            get => _Target;
            set
            {
                if (value != _Target)
                {
                    TrackChange(_Target, value, nameof(Target));
                    _Target = value;
                    OnPropertyChanged(nameof(Target));
                }
            }
        }

        [XmlIgnore]
        public string Title
        {
            get
            {
                // A whitespace-only alias counts as absent, so an alias of " " shows the
                // Definition instead.
                if (!string.IsNullOrWhiteSpace(Alias))
                {
                    return Alias;
                }
                else
                {
                    return Definition;
                }
            }
        }

        [XmlIgnore]
        public bool IsEmpty
        {
            get
            {
                return string.IsNullOrEmpty(Definition);
            }
        }

        [XmlIgnore]
        public Regex RegexObj
        {
            get => _RegexObj;
            private set
            {
                // Notification happens only when a different Regex instance is assigned, so
                // clearing an already null value raises nothing.
                if (value!=_RegexObj)
                {
                    _RegexObj = value;
                    OnPropertyChanged(nameof(RegexObj));
                }
            }
        }
        public RegexDataExtractionDefinition() : base(DataExtractionType.Regex)
        {

        }

        public RegexDataExtractionDefinition Clone()
        {
            // MemberwiseClone copies every field, including the RegexObj reference, so the clone
            // shares that Regex instance. UnhookSubscribers is then called on the clone before it
            // is handed out.
            var clone = (RegexDataExtractionDefinition)MemberwiseClone();
            clone.UnhookSubscribers();
            return clone;
        }

        public override string ToString()
        {
            return Title;
        }

        protected override void Parse()
        {
            if (string.IsNullOrEmpty(Definition))
            {
                ClearRegex();
            }
            else
            {
                // The Regex constructor throws on a malformed pattern such as "(abc". The catch
                // turns any exception into a cleared, invalid state instead of letting it escape.
                try
                {
                    RegexObj = new Regex(Definition, Options);
                    IsValid = true;
                }
                catch
                {
                    ClearRegex();
                }
            }
        }

        private void ClearRegex()
        {
            IsValid = false;
            RegexObj = null;
        }

        protected override void OnDefinitionChange()
        {
            OnPropertyChanged(() => Title);
        }

        public override bool Equals(object obj)
        {
            // An exact type match is required, so an instance of a derived type never equals a
            // base instance.
            if (obj == null || GetType() != obj.GetType())
            {
                return false;
            }
            var other = (RegexDataExtractionDefinition)obj;
            return Definition == other.Definition && Alias == other.Alias && Options == other.Options && Target == other.Target;
        }
        public override int GetHashCode()
        {
            // Summing the hashes of the same four values that Equals compares keeps equal objects
            // at equal hash codes.
            return ReflectionHelper.GetHashCodeSafe(Definition) +
                ReflectionHelper.GetHashCodeSafe(Alias) +
                ReflectionHelper.GetHashCodeSafe(Options) +
                ReflectionHelper.GetHashCodeSafe(Target);
        }
    }
}
