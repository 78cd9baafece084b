/*
 * Wraps one native tesseract engine handle so managed code can run OCR on files. The constructor
 * creates and initializes the handle, and every later method goes through that same handle. The
 * option setters translate this namespace's enums into tesseract's own enums by member name before
 * forwarding them. The file-processing and confidence calls pass the native results straight back.
 */
using System;
using System.Runtime.InteropServices;

using tesseract;

namespace MyTools
{
      public enum AccuracyVSpeed
    {
        AVS_FASTEST =0,
        AVS_MOST_ACCURATE =1,
    }
      public enum PageSegMode
    {
        PSM_AUTO,
        PSM_COUNT,
        PSM_SINGLE_BLOCK,
        PSM_SINGLE_CHAR,
        PSM_SINGLE_COLUMN,
        PSM_SINGLE_LINE,
        PSM_SINGLE_WORD,
    }
    ////////////////////////////////////////
     unsafe public class TessNet
    {
     /// <summary>
     /// Native engine handle, assigned only in the constructor and read by every other method.
     /// </summary>
     unsafe  tesseract.TessBaseAPI* TessAPI;
      
    public TessNet(string dataPath, string language)
    {
        // A null dataPath means libtesseract's own data. A call after a failed Init kills the process.
        TessAPI = tesseract.TessBaseAPI.TessBaseAPICreate();
        // Init3 returns zero on success; any other result throws, so no instance is handed out
        // after a failed Init.
        if (tesseract.TessBaseAPI.TessBaseAPIInit3(ref *TessAPI, dataPath, language) != 0)
            throw new ArgumentException("No data for language " + language, "language");
    }
    public  bool SetVariable(string variable, string value)
    {
        // The native setter takes char pointers, so both strings are copied into unmanaged ANSI
        // buffers and freed once it returns.
        IntPtr memStrVar = Marshal.StringToHGlobalAnsi(variable);
        IntPtr memValue = Marshal.StringToHGlobalAnsi(value);

        bool bRet = TessAPI->SetVariable((sbyte*)memStrVar.ToPointer(), (sbyte*)memValue.ToPointer());

        Marshal.FreeHGlobal(memStrVar);
        Marshal.FreeHGlobal(memValue);

        return bRet;
    }
    public  void SetAccuracyVSpeed(AccuracyVSpeed avs)
    {
        // A value cast from an integer outside the two members matches neither branch, so the
        // engine setting stays unchanged.
        if(avs == AccuracyVSpeed.AVS_FASTEST)
            TessAPI->SetAccuracyVSpeed(tesseract.AccuracyVSpeed.AVS_FASTEST);
        else if (avs == AccuracyVSpeed.AVS_MOST_ACCURATE)
            TessAPI->SetAccuracyVSpeed(tesseract.AccuracyVSpeed.AVS_MOST_ACCURATE);
    }
    public void SetPageSegMode(PageSegMode psg)
    {
        // Members are matched by name, so this mapping does not rely on this enum's numbers
        // matching tesseract's.
        switch(psg)
        {
        case   PageSegMode.PSM_AUTO:
            TessAPI->SetPageSegMode(tesseract.PageSegMode.PSM_AUTO);
            break;
        case    PageSegMode.PSM_COUNT:
            TessAPI->SetPageSegMode(tesseract.PageSegMode.PSM_COUNT);
            break;
        case    PageSegMode.PSM_SINGLE_BLOCK:
            TessAPI->SetPageSegMode(tesseract.PageSegMode.PSM_SINGLE_BLOCK);
            break;
        case   PageSegMode.PSM_SINGLE_CHAR:
            TessAPI->SetPageSegMode(tesseract.PageSegMode.PSM_SINGLE_CHAR);
            break;
        case    PageSegMode.PSM_SINGLE_COLUMN:
            TessAPI->SetPageSegMode(tesseract.PageSegMode.PSM_SINGLE_COLUMN);
            break;
        case    PageSegMode.PSM_SINGLE_LINE:
            TessAPI->SetPageSegMode(tesseract.PageSegMode.PSM_SINGLE_LINE);
            break;
        case    PageSegMode.PSM_SINGLE_WORD:
            TessAPI->SetPageSegMode(tesseract.PageSegMode.PSM_SINGLE_WORD);
            break;
        // An undefined value, such as 99 cast to PageSegMode, falls back to automatic
        // segmentation.
        default:
            TessAPI->SetPageSegMode(tesseract.PageSegMode.PSM_AUTO);
            break;
        }
    }
    public bool ProcessPages(string filename)
    {
        // Returns the native result unchanged.
        return TessAPI->ProcessPages(filename);
    }
    public int MeanTextConf()
    {
        return TessAPI->MeanTextConf();
    }
}
}; // namespace MyTools
