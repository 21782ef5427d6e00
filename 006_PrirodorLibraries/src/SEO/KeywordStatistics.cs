/*
 * Holds one keyword's figures: its text, a density, a count and two flags. Every property raises
 * PropertyChanged when, and only when, its value changes. No calculation happens here; whatever
 * code sets the properties decides their values.
 */
using Prirodor.Libraries.Properties;
using JetBrains.Annotations;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Prirodor.Libraries.SEO
{
    public class KeywordStatistics : INotifyPropertyChanged
    {
        #region Properties
        private string keyword = string.Empty;
        public string Keyword
        {
            get
            {
                return keyword;
            }
            set
            {
                // String inequality compares contents, so reassigning equal text raises nothing;
                // assigning null stores null and raises.
                if (value != keyword)
                {
                    keyword = value;
                    OnPropertyChanged(nameof(Keyword));
                }
            }
        }

        /// <summary>
        /// default(int) is 0, which converts implicitly to 0.0.
        /// </summary>
        private double density = default(int);
        public double Density
        {
            get
            {
                return density;
            }
            set
            {
                if (value != density)
                {
                    density = value;
                    OnPropertyChanged(nameof(Density));
                }
            }
        }

        private int count = default(int);
        public int Count
        {
            get
            {
                return count;
            }
            set
            {
                if (value != count)
                {
                    count = value;
                    OnPropertyChanged(nameof(Count));
                }
            }
        }

        /// <summary>
        /// Highlighted and Defined both start false and are set independently; this class does not
        /// tie one to the other.
        /// </summary>
        private bool highlighted = false;
        public bool Highlighted
        {
            get
            {
                return highlighted;
            }
            set
            {
                if (value != highlighted)
                {
                    highlighted = value;
                    OnPropertyChanged(nameof(Highlighted));
                }
            }
        }

        private bool defined = false;
        public bool Defined
        {
            get
            {
                return defined;
            }
            set
            {
                if (value != defined)
                {
                    defined = value;
                    OnPropertyChanged(nameof(Defined));
                }
            }
        }
        #endregion

        #region Events
        public event PropertyChangedEventHandler PropertyChanged;
        #endregion

        #region Functions
        /// <summary>
        /// NotifyPropertyChangedInvocator lets JetBrains code analysis check that callers pass
        /// existing property names.
        /// </summary>
        [NotifyPropertyChangedInvocator]
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            // Every setter passes its name via nameof, so the CallerMemberName default is never
            // used; with no subscribers the call does nothing.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion
    }
}
