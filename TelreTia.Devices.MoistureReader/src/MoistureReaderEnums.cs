/*
 * Declares the moisture reader's shared types: the fields a reading stream carries, the event
 * handler signature, event kinds and device status codes.
 */
namespace TelreTia.Devices {
    public enum MoistureReaderStreamProperties {
        Product,
        TestWeight,
        MoisturePercentage,
        Temperature,
        ID
    }

    public delegate void MoistureReaderEventHandler(MoistureReader sender, MoistureReaderEventArgs e);

    public enum MoistureReaderEvents {
        ReadingComplete
    }

    public enum MoistureReaderStatuses {
        /// <summary>
        /// Numbering starts at 1, so this enum's default value of zero matches no named status.
        /// </summary>
        Reading = 1,
        Connected = 2,
        Disconnected = 3,
        Error = 4,
        CheckBleOrRs232Cable = 5,
        SessionExpired = 6
    }
}
