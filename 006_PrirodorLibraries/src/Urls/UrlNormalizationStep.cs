/*
 * Records one step of URL normalization: a label, the URL the step produced, and whether that URL
 * differs from the one the step started from. Both public constructors chain to a private one that
 * stores the result and computes HasChange by exact ordinal comparison. The label either comes
 * from the caller or is the display name of a settings value. Only the settings constructor fills
 * Setting.
 */
using System;
using Prirodor.Base.App;
using Common.Res;

namespace Prirodor.Libraries.Urls
{
    public sealed class UrlNormalizationStep
    {
        #region Props

        private System.String _step = null;
        public System.String Step
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return _step;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                _step = value;
            }
        }

        /// <summary>
        /// Stays null for steps built from a plain label. Being readonly, it cannot change after
        /// construction.
        /// </summary>
        private readonly System.Nullable<UrlNormalizationSettings> _setting = null;
        public System.Nullable<UrlNormalizationSettings> Setting
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return _setting;
            }
        }

        /// <summary>
        /// Readonly and set only by the private constructor, so a step's output URL is fixed once
        /// built.
        /// </summary>
        private readonly System.String _resultUrl = null;
        public System.String ResultUrl
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return _resultUrl;
            }
        }

        private System.Boolean _hasChange = false;
        public System.Boolean HasChange
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return _hasChange;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                _hasChange = value;
            }
        }

        #endregion

        #region Constructors
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private UrlNormalizationStep(System.String resultUrl, System.String defaultUrl)
            : base()
        {
            this._resultUrl = resultUrl;
            // Ordinal comparison checks exact characters, so URLs differing only in letter case
            // count as a change. Two nulls compare equal and give false.
            this.HasChange = !System.String.Equals(defaultUrl, resultUrl, System.StringComparison.Ordinal);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public UrlNormalizationStep(string step, System.String resultUrl, string defaultUrl, System.Nullable<System.Boolean> hasChange = null)
            : this(resultUrl, defaultUrl)
        {
            this.Step = step;

            // The chained constructor has already computed HasChange, so a supplied value replaces
            // it. Passing null keeps the comparison result.
            if (hasChange.HasValue) this.HasChange = hasChange.Value;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public UrlNormalizationStep(UrlNormalizationSettings setting, System.String resultUrl, string defaultUrl)
            : this(resultUrl, defaultUrl)
        {
            this._setting = new System.Nullable<UrlNormalizationSettings>(setting);
            // The label comes from the setting's display name rather than from the caller, though
            // Step stays settable afterwards.
            this.Step = Common.EnumHelper.GetDisplayName(setting);
        }
        #endregion
    }
}
