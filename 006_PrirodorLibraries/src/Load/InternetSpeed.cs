/*
 * Offers a fixed catalogue of connection speeds, each pairing a byte-per-second rate with a
 * display title formatted from it. The constructor is private, so the entries of Speeds are the
 * only instances that exist and callers choose from that list.
 */
using System.ComponentModel;
using Common;

namespace Prirodor.Libraries.Load
{
    public class InternetSpeed : INotifyPropertyChanged
    {
        private static readonly InternetSpeed GPRS = new InternetSpeed(7000);
        private static readonly InternetSpeed EDGE = new InternetSpeed(16000);
        private static readonly InternetSpeed ISDN = new InternetSpeed(64000);
        private static readonly InternetSpeed ADSL = new InternetSpeed(250000);
        private static readonly InternetSpeed Speed5x = new InternetSpeed(625000);
        private static readonly InternetSpeed Speed10x = new InternetSpeed(1250000);
        private static readonly InternetSpeed Speed20x = new InternetSpeed(2500000);
        private static readonly InternetSpeed Speed50x = new InternetSpeed(6250000);
        private static readonly InternetSpeed Speed100x = new InternetSpeed(12500000);

        /// <summary>
        /// Declared after the fields it lists because static initializers run in textual order; if
        /// it were placed above them, it would hold nulls. Rates ascend from 7000 to 12500000.
        /// </summary>
        public static readonly InternetSpeed[] Speeds = {
            GPRS,
            EDGE,
            ISDN,
            ADSL,
            Speed5x,
            Speed10x,
            Speed20x,
            Speed50x,
            Speed100x,
        };

        private readonly long bytesPerSecond;

        public string Title => TextHelper.ToSpeedString(BytesPerSecond, true);

        public long BytesPerSecond => bytesPerSecond;

        private InternetSpeed(long bytesPerSecond)
        {
            this.bytesPerSecond = bytesPerSecond;
        }

        public event PropertyChangedEventHandler PropertyChanged;

    }
}
