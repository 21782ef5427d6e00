using System;

namespace Prirodor.Base.Options
{
    /// <summary>
    /// Represents a key used to access a value from the <see cref="IOptions"/> service
    /// </summary>
    /// <remarks>
    /// <para>
    /// <see cref="IOptions"/> stores values by key. 
    /// This class represents the key that is used to read and store a specific value.
    /// </para>
    /// <para>
    /// An option is identified by it's guid and its default value.
    ///</para>
    /// </remarks>
    public sealed class OptionKey
    {
        /// <summary>
        /// Gets the id of the key.
        /// </summary>
        public Guid KeyId
        {
            get { return _keyId; }
        }

        /// <summary>
        /// Gets the default value for this key.
        /// </summary>
        public object DefaultValue
        {
            get { return _defaultValue; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="OptionKey"/> class.
        /// </summary>
        /// <param name="keyId">The id of the key.</param>
        /// <param name="defaultValue">The default value.</param>
        public OptionKey(Guid keyId, object defaultValue)
        {
            // An empty guid is rejected, so every key carries a real id.
            if (keyId == Guid.Empty)
            {
                throw new ArgumentException("Id must not be empty");
            }
            _keyId = keyId;
            // A null default is rejected, which lets Equals call DefaultValue.Equals without a
            // null check.
            _defaultValue = defaultValue ?? throw new ArgumentNullException("defaultValue");
        }

        /// <summary>
        /// Returns true if both <see cref="OptionKey"/> are the same.
        /// </summary>
        public override bool Equals(object obj)
        {
            var optionKey = obj as OptionKey;
            if (optionKey == null)
            {
                return false;
            }

            // Two keys with the same id but different defaults are unequal, e.g. (g, 5) and (g,
            // 6).
            return optionKey.KeyId == KeyId && optionKey.DefaultValue.Equals(DefaultValue);
        }

        /// <summary>
        /// Returns the hash code, based on this option.
        /// </summary>
        public override int GetHashCode()
        {
            // The id and default hashes are combined with XOR, matching Equals, which also
            // compares both parts.
            var hash = KeyId.GetHashCode();
            if (DefaultValue != null)
            {
                hash ^= DefaultValue.GetHashCode();
            }
            return hash;
        }

        #region _keyId
        private readonly Guid _keyId;
        #endregion _keyId

        #region _defaultValue
        private readonly object _defaultValue;
        #endregion _defaultValue
    }
}
