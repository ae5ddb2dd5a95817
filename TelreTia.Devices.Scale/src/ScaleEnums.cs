namespace TelreTia.Devices
{
    /// <summary>
    /// Status of the weight a scale reports.
    /// </summary>
    public enum ScaleStatuses
    {
        Unstable,
        Stable,
        ZeroCenterStable,
        Improper,
        Empty,
        On,
        Weighing
    }

    /// <summary>
    /// Kinds of events a scale raises.
    /// </summary>
    public enum ScaleEvents
    {
        WeightChanged,
        StatusChanged,
        PicturesRequest
    }

    /// <summary>
    /// Raised with the scale that fired it; the event kind is carried in the args.
    /// </summary>
    public delegate void ScaleEventHandler(Scale sender, ScaleEventArgs e);

    /// <summary>
    /// Fields of a scale's data stream, as defined per scale class (ScaleClass.Stream). Positions
    /// (Start, End) are 0-based within one frame, -1 when not defined; Samples holds the texts.
    /// </summary>
    public enum ScaleStreamProperties
    {
        /// <summary>Samples: the characters a frame begins with.</summary>
        Stream_BeginCommand,
        /// <summary>Samples: the length of one frame in characters (empty: a frame ends at a line break).</summary>
        Stream_Length,
        /// <summary>Start/End: the weight, with sign and decimal separator as sent.</summary>
        Weight,
        /// <summary>Start/End: the sign character; Samples: the text marking a negative weight.</summary>
        Sign,
        /// <summary>Start/End: the stability flag; Samples: the texts (comma-separated) meaning stable.</summary>
        Stability,
        /// <summary>Start/End: the zero-center flag; Samples: the texts (comma-separated) meaning zero center.</summary>
        ZeroCenter,
        /// <summary>Start/End: the identification number of an acquired weight.</summary>
        WeightID,
        /// <summary>Samples: the command asking the scale for its gross weight.</summary>
        QueryGross,
        /// <summary>Samples: the command asking the scale to acquire (store) the weight.</summary>
        AcquireWeight,
        /// <summary>Start/End: the samples part of a frame.</summary>
        Samples,
        /// <summary>Samples: the number of samples a frame carries.</summary>
        SamplesCount
    }
}
