/*
 * Declares a COM contract for filling cells addressed by row and column, formatting rectangular
 * ranges and saving through Write.
 */
using System.Runtime.InteropServices;


// --------------------------------------------------------------
// COM Interoperability Objects
// --------------------------------------------------------------
namespace ElneRen
{
    /// <summary>
    /// The fixed Guid is the interface identifier COM clients bind to, so changing it breaks
    /// existing callers.
    /// </summary>
    [Guid("0CA28F7C-2687-4238-9C0C-1106B8113D7A")]
    public interface IWriter
    {
        string Say_Hi();

        void Clear();

        void SetValueInt(int row, int col, int value);

        void SetValueNum(int row, int col, string value);

        void SetValueStr(int row, int col, string value);

        void SetValueSum(int row, int col, string value);

        /// <summary>
        /// Each range is bounded by corners row1/col1 and row2/col2.
        /// </summary>
        void SetFormatBars(int row1, int col1, int row2, int col2, int colour_rgb);

        void SetFormatScales(int row1, int col1, int row2, int col2, int colour_rgb, int colour2_rgb, int colour3_rgb);

        void SetFormatIcons(int row1, int col1, int row2, int col2, int num, string iconset);
        
        void SetColor(int row, int foregroundColor, int backgroundColor);

        bool Write(string FileName);
    }
}
