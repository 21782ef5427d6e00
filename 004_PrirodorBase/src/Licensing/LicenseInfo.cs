using System;

namespace Prirodor.Base.Licensing
{

    /// <summary>
    /// License information
    /// </summary>
    public sealed class LicenseInfo
    {
        /// <summary>
        /// Key for license id
        /// </summary>
        public const string IdKey = "Id";

        /// <summary>
        /// Key for license date
        /// </summary>
        public const string DateKey = "Date";

        /// <summary>
        /// Key for expiration date
        /// </summary>
        public const string SubscriptionExpirationDateKey = "SubscriptionExp";

        /// <summary>
        /// Key for name
        /// </summary>
        public const string NameKey = "Name";

        /// <summary>
        /// Key for email
        /// </summary>
        public const string EmailKey = "Email";

        /// <summary>
        /// Key for the license type
        /// </summary>
        public const string LicenseTypeKey = "LicenseType";

        /// <summary>
        /// Date time format
        /// </summary>
        public const string DateFormat = "yyyy-MM-dd";

        #region Instance Fields & Properties

        /// <summary>
        /// Unique identifier of the licence
        /// </summary>
        public Guid Id { get; set; }

        /// <summary>
        /// User name
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Email
        /// </summary>
        public string Email { get; set; }

        /// <summary>
        /// Date of creating the licence
        /// </summary>
        public DateTime Date { get; set; }

        /// <summary>
        /// Date of expiration the subscription/licence
        /// </summary>
        public DateTime SubscriptionExpirationDate { get; set; }

        /// <summary>
        /// License type
        /// </summary>
        public LicenseType LicenseType { get; set; }

        /// <summary>
        /// License serialized
        /// </summary>
        public byte[] License { get; set; }

        #endregion

    }
}
