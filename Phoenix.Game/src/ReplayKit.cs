/*
 * Exposes static screen-recording calls that each forward to a private stub returning a constant.
 * Availability, starting and preview report false, while stopping and discarding report true. Lock
 * is a flag that callers set, and only StartRecording checks it.
 */
using P31;

/// @Note: This could be generalized, to be a "Screen Recording" plugin.
public class ReplayKit
{
    // Screen recording is not supported on this build
    private static bool DalviVan_RK_IsAvailable()
    {
        return false;
    }
    
    private static bool DalviVan_RK_StartRecording()
    {
        return false;
    }
    
    private static bool DalviVan_RK_StopRecording()
    {
        return true;
    }
    
    private static bool DalviVan_RK_Discard()
    {
        return true;
    }

    private static bool DalviVan_RK_ShowPreview()
    {
        return false;
    }

    public static bool Lock { get; set; }

    public static bool Available
    {
        get { return DalviVan_RK_IsAvailable(); }
    }

    public static bool StartRecording()
    {
        // Lock is tested first, so when it is set the stub is never called and the result is
        // false.
        return !Lock && DalviVan_RK_StartRecording();
    }

    public static bool StopRecording()
    {
        return DalviVan_RK_StopRecording();
    }

    public static bool Discard()
    {
        return DalviVan_RK_Discard();
    }

    public static bool ShowPreview()
    {
        return DalviVan_RK_ShowPreview();
    }
}
