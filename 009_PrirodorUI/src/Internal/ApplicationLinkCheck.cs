using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Prirodor.API.Http;

namespace Prirodor.UI.Internal
{
    /// <summary>
    /// Model that describes the connection check of an application link.
    /// </summary>
    public class ApplicationLinkCheck : System.ComponentModel.INotifyPropertyChanged
    {
        #region Public Properties ////////////////////////////////////////////////////////////////////////////////////////////////////////////

        /// <summary>
        /// Gets the url that is being pinged.
        /// </summary>
        public string Url { get; }

        /// <summary>
        /// Gets the name of the application that is being checked for a connection.
        /// </summary>
        public string Name { get; }

        /// <summary>
        /// Gets the name of the type that requested the check.
        /// </summary>
        public string Source { get; }

        /// <summary>
        /// Gets whether the <see cref="Url"/> is external.
        /// </summary>
        public bool IsExternal { get; }

        /// <summary>
        /// Gets the current status code. If unable to connect 0 will be used.
        /// </summary>
        public StatusCode StatusCode
        {
            // A status of 0 means no connection could be made.
            get { return _statusCode; }
            set
            {
                // Setting an equal value raises nothing, so listeners only ever see real changes.
                if (value == _statusCode)
                {
                    return;
                }

                _statusCode = value;
                Raise();
            }
        }

        /// <summary>
        /// Gets whether the connection was successful.
        /// </summary>
        public bool? Success
        {
            // Null means the check has not given a result yet.
            get { return _success; }
            set
            {
                // Nullable equality: null equals only null, so moving from null to false still
                // raises an event.
                if (value == _success)
                {
                    return;
                }

                _success = value;
                Raise();
            }
        }
        #endregion

        #region Private Variables ////////////////////////////////////////////////////////////////////////////////////////////////////////////

        /// <summary>
        /// Holds the current status code.
        /// </summary>
        private StatusCode _statusCode;

        /// <summary>
        /// Holds whether the connection was successful.
        /// </summary>
        private bool? _success;
        #endregion

        #region Public Events ////////////////////////////////////////////////////////////////////////////////////////////////////////////////

        /// <summary>
        /// Event raised when any property is changed on this object.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        #endregion

        #region Constructor //////////////////////////////////////////////////////////////////////////////////////////////////////////////////

        /// <summary>
        /// Initializes a new instance of the <see cref="ApplicationLinkCheck"/> class.
        /// </summary>
        /// <param name="url">Url that is being pinged.</param>
        /// <param name="name"></param>
        /// <param name="source"></param>
        /// <param name="isExternal"></param>
        public ApplicationLinkCheck(string url, string name, Type source, bool isExternal = false)
        {
            Url = url;
            Name = name;
            // Keeps only the type's name string; a null source throws here.
            Source = source.ToString();
            IsExternal = isExternal;
        }
        #endregion

        #region Events ///////////////////////////////////////////////////////////////////////////////////////////////////////////////////

        /// <summary>
        /// Raises a property changed event.
        /// </summary>
        /// <param name="propertyName"></param>
        private void Raise([CallerMemberName]string propertyName = null)
            => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        #endregion
    }
}
