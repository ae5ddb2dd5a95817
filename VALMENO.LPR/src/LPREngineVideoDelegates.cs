/*
 * Callback signatures that receive the engine and a frame id; one also receives a plate.
 */
namespace VALMENO.LPR
{
    public delegate void FrameProcessingCompleted (LPREngineVideo engine, long frameId);
    public delegate void LicensePlateDetected     (LPREngineVideo engine, LicensePlate plate, long frameId);
}
