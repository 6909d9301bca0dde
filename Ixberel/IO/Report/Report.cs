/*
 * A static event passes ReportEventArgs to subscribers. The args hold report text, an optional
 * text ID that fills the text through localization, a log level, an output level and a timestamp.
 */
using System;
using System.Windows.Forms;
using Ixberel.IO.Localization;

namespace Ixberel.IO.Report
{
  public static class Report
  {
    public static event ReportEventHandler ReportReceived;

    private static void OnReportReceived(ReportEventArgs e)
    {
      // Raising an event that has no subscribers would throw, so the handler list is checked for
      // null first.
      if (ReportReceived != null)
      {
        ReportReceived(e);
      }
    }

    public static void Write()
    {
    }
  }

  public class ReportEventArgs : EventArgs
  {
    private string _text;
    private string _textID;
    private long _id;
    private LogLevels _errorlevel;
    private Int32 _outputlevel;
    private DateTime _timestamp;


    public string Text
    {
      get
      {
        return _text;
      }
      set
      {
        this._text = value;
      }
    }

    public long ID
    {
      get
      {
        return _id;
      }
      set
      {
        this._id = value;
      }
    }


    public string TextID
    {
      get
      {
        return _textID;
      }
      set
      {
        // The ID is stored first and Text is then replaced by its translation, so whichever of
        // Text or TextID is set last decides Text.
        this._textID = value;
        this._text = Localizator.TranslateWithApplicationDictionary(_textID, value);
      }
    }

    public LogLevels ErrorLevel
    {
      get
      {
        return _errorlevel;
      }
      set
      {
        this._errorlevel = value;
      }
    }

    public int OutputLevel
    {
      get
      {
        return _outputlevel;
      }
      set
      {
        this._outputlevel = value;
      }
    }

    public DateTime TimeStamp
    {
      get
      {
        return _timestamp;
      }
      set
      {
        _timestamp = value;
      }
    }

    /// <summary>
    /// Defaults are empty text and ID, ErrorLevel Message, OutputLevel 100, and the local time of
    /// construction.
    /// </summary>
    public ReportEventArgs(): base()
    {
      _text = "";
      _textID = "";
      _errorlevel = LogLevels.Message;
      _outputlevel = 100;
      _timestamp = DateTime.Now;

    }

  }

  /// <summary>
  /// Each nonzero value is a distinct single bit.
  /// </summary>
  public enum LogLevels : uint
  {
    None = 0,
    Info = 1,
    Warning = 2,
    Error = 4,
    FatalError = 8,
    Log = 128,
    LogProduct = 256,
    Message = 4096
  }
    
  public delegate void ReportActionEventHandler(EventArgs e);
  public delegate void ReportEventHandler(ReportEventArgs e);


}
