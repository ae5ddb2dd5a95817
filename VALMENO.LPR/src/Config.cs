/*
 * Named values for input image pixel layout, contrast level and plate color scheme.
 */
namespace VALMENO.LPR
{
    public enum ImagePixelFormatEnum
    {
        NONE        = 0,
        GRAYSCALE   = 1,
        RGB24       = 2,
        RGBA        = 3,
        YUV420      = 4
    }

    public enum ImageContrastLevelEnum
    {
        /// <summary>
        /// Numbering starts at 1, so a default ImageContrastLevelEnum (0) matches no named member.
        /// </summary>
        Low     = 1,
        Medium  = 2,
        High    = 3
    }

    public enum PlateColorSchemaEnum
    {
        Undefined   = 0,
        /// <summary>
        /// Members after Undefined count up from it: BlackOnWhite 1, WhiteOnBlack 2, All 3.
        /// </summary>
        BlackOnWhite,
        WhiteOnBlack,
        All
    }
}
