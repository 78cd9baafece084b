/*
 * Declares libtesseract C entry points and wraps most of them as instance methods on an opaque
 * handle struct. Each wrapper passes ref this, so the native side receives the struct's own
 * address, which is meaningful only when reached through the pointer TessBaseAPICreate returns.
 */
using System.Runtime.InteropServices;

namespace tesseract
{
    /// <summary>
    /// SetAccuracyVSpeed writes this value out as the text of invert_threshold rather than passing
    /// it as a mode.
    /// </summary>
    public enum AccuracyVSpeed
    {
        AVS_FASTEST =0,
        AVS_MOST_ACCURATE =1,
    }
    /// <summary>
    /// Values cross to the native call unchanged as ints, so each must equal the library's own mode
    /// number.
    /// </summary>
    public enum PageSegMode
    {
        PSM_AUTO =3,
        PSM_SINGLE_COLUMN =4,
        PSM_SINGLE_BLOCK =6,
        PSM_SINGLE_LINE =7,
        PSM_SINGLE_WORD =8,
        PSM_SINGLE_CHAR =10,
        PSM_COUNT =14,
    }
    // The engine's handle, only ever used through the pointer that TessBaseAPICreate returns.
    unsafe public struct TessBaseAPI
    {
        /// <summary>
        /// The loader resolves this exact file name on first call; if it is absent, that first call
        /// throws DllNotFoundException.
        /// </summary>
        const string Lib = "libtesseract.so.5";
        [DllImport(Lib)] public static extern TessBaseAPI* TessBaseAPICreate();
        [DllImport(Lib)] public static extern int TessBaseAPIInit3(ref TessBaseAPI handle, string dataPath, string language);
        /// <summary>
        /// Raw-pointer overload: the caller supplies null-terminated bytes and keeps them alive for
        /// the call.
        /// </summary>
        [DllImport(Lib)] static extern bool TessBaseAPISetVariable(ref TessBaseAPI handle, sbyte* name, sbyte* value);
        /// <summary>
        /// String overload, marshalled by the runtime, used for settings built from managed
        /// strings.
        /// </summary>
        [DllImport(Lib)] static extern bool TessBaseAPISetVariable(ref TessBaseAPI handle, string name, string value);
        [DllImport(Lib)] static extern void TessBaseAPISetPageSegMode(ref TessBaseAPI handle, PageSegMode mode);
        [DllImport(Lib)] static extern int TessBaseAPIMeanTextConf(ref TessBaseAPI handle);
        [DllImport(Lib)] static extern bool TessBaseAPIProcessPages(ref TessBaseAPI handle, string filename, string retryConfig, int timeout, void* renderer);

        public bool SetVariable(sbyte* name, sbyte* value)
        {
            return TessBaseAPISetVariable(ref this, name, value);
        }
        /// <summary>
        /// The enum's integer becomes the variable's text, so AVS_FASTEST sends "0" and
        /// AVS_MOST_ACCURATE sends "1".
        /// </summary>
        public void SetAccuracyVSpeed(AccuracyVSpeed avs)
        {
            // libtesseract 5 has no such call: invert_threshold is the confidence below which a line
            // is read again inverted, so 0 never and 1 always.
            TessBaseAPISetVariable(ref this, "invert_threshold", ((int)avs).ToString());
        }
        public void SetPageSegMode(PageSegMode mode)
        {
            TessBaseAPISetPageSegMode(ref this, mode);
        }
        public int MeanTextConf()
        {
            return TessBaseAPIMeanTextConf(ref this);
        }
        public bool ProcessPages(string filename)
        {
            return TessBaseAPIProcessPages(ref this, filename, null, 0, null);
        }
    }
}
