/*
 * Drives a compass calibration over the instrument's serial link, then scores and records the
 * outcome. PniCompassCalManager sends text commands through AdcpCommunicator and judges each reply
 * by the echoed command and the ">" prompt. StartCalibartion begins a twelve-step run, and each
 * NextCalibrationStep advances it; the last reply is decoded into CalibrationData. GetCalResults
 * reads the stored calibration instead. Both results pass through CompassCalHelper.Status, which
 * turns coverage and deviation into 1–10 scores and a status that SaveResults writes as text. The
 * Step value (-1 when idle) is shared state, and setting it raises the change event.
 */
using System;
using System.Text;
using System.Collections.Generic;

using System.Windows.Forms;
using System.Globalization;
using System.Threading;
using System.IO.Ports;
using BELTAVEL.Communications;
using BELTAVEL.CommonStrings;
using System.IO;

namespace GalviTix.PNIPrimeCompass
{
  /// <summary>
  /// Plain holder for one calibration record; the time fields keep the raw digit strings from the
  /// instrument, and FormatTime or GetTime parses them.
  /// </summary>
  public class CalibrationData
  {
    public CalibrationStatus Status;
    public int Source;
    public int CalType;
    public string MagCalTime;
    public double StdDevErr;
    public double XCoverage;
    public double YCoverage;
    public double ZCoverage;
    public string AccelCalTime;
    public double AccelStdDevErr;
    public double XyzAccelCoverage;
    public int ResetType;
    public string MagCalResetTime;
    public string AccelCalResetTime;
    public int StdDevPoints;
    public int XYCoveragePoints;
    public int ZCoveragePoints;
    public int Score;

    /// <summary>
    /// Mean of the X and Y coverage, e.g. X 60 and Y 70 give 65; this is the value scored against
    /// the XY thresholds.
    /// </summary>
    public double XyCoverage
    {
      get { return (XCoverage + YCoverage)*0.5; }
    }

    public void Init()
    {
      MagCalTime = MagCalResetTime = AccelCalResetTime = "";
      CalType = ResetType = 0;
      // Source -1 marks an unknown origin; DecodeCalResults sets 0 when the reset time is newer
      // than the calibration time and 1 otherwise.
      Source = -1;
      XCoverage = YCoverage = ZCoverage = 0;
      StdDevErr = AccelStdDevErr = XyzAccelCoverage = 0;
      StdDevPoints = XYCoveragePoints = ZCoveragePoints = 0;
      Status = CalibrationStatus.Unknown;
    }

    /// <summary>
    /// Reads the first 14 characters as yyyyMMddHHmmss and ignores anything after them, then
    /// formats them with the current culture's short date and time patterns. Null gives an empty
    /// string. Shorter input, non-digits or an impossible date give the input back unchanged.
    /// </summary>
    public static string FormatTime(string s)
    {
      if (s == null)
        return string.Empty;

      string t = s;
      if (t.Length >= 14)
      {
        try
        {
          int year = int.Parse(t.Substring(0, 4));
          int month = int.Parse(t.Substring(4, 2));
          int day = int.Parse(t.Substring(6, 2));
          int hour = int.Parse(t.Substring(8, 2));
          int minute = int.Parse(t.Substring(10, 2));
          int second = int.Parse(t.Substring(12, 2));
          DateTime dt = new DateTime(year, month, day, hour, minute, second);
          return dt.ToShortDateString() + " " + dt.ToShortTimeString();
        }
        catch (Exception) {}
      }

      return t;
    }

    /// <summary>
    /// Same parse as FormatTime, but any failure, null or input shorter than 14 characters gives
    /// null instead of the raw text.
    /// </summary>
    public static DateTime? GetTime(string s)
    {
      if (s == null)
        return null;
      string t = s;
      if (t.Length >= 14)
      {
        try
        {
          int year = int.Parse(t.Substring(0, 4));
          int month = int.Parse(t.Substring(4, 2));
          int day = int.Parse(t.Substring(6, 2));
          int hour = int.Parse(t.Substring(8, 2));
          int minute = int.Parse(t.Substring(10, 2));
          int second = int.Parse(t.Substring(12, 2));
          return (new DateTime(year, month, day, hour, minute, second));
        }
        catch (Exception) {}
      }

      return null;
    }
  }

  class CompassCalHelper
  {
    /// <summary>
    /// Ascending score thresholds: a value below entry i scores i+1, and a value at or above the
    /// last entry scores the maximum.
    /// </summary>
    readonly static List<double> _zRanges = new List<double>() {5, 10, 15, 20, 25, 30, 35, 40, 45};
    readonly static List<double> _xyRanges = new List<double>() {50, 55, 60, 65, 70, 75, 80, 85, 90};
    readonly static List<double> _stdRanges = new List<double>() { 0.04, 0.07, 0.1, 0.13, 0.16, 0.19, 0.22, 0.24, 0.26 };

    const int MIN_SCORE = 1;
    const int MAX_SCORE = 10;
    const int MIN_GOOD = 8;
    const int MIN_MARGINAL = 6;
    const double HUNDRED = 100.0;

    //Z calibration scoring
    public static int CalcZScore(double zRange)
    {
      // Returns the first bracket the value falls under, e.g. 12 is first below 15 at index 2, so
      // it scores 3; below 5 scores 1, and 45 or more scores 10.
      for (int i = 0; i < _zRanges.Count; i++)
      {
        if (zRange < _zRanges[i])
          return i + 1;
      }
      return MAX_SCORE;
    }

    //XY calibration scoring
    public static int CalcXyScore(double xyRange)
    {
      // Same bracketing as the Z score, e.g. 62 is first below 65 at index 3 and scores 4; 90 or
      // more scores 10.
      for (int i = 0; i < _xyRanges.Count; i++)
      {
        if (xyRange < _xyRanges[i])
          return i + 1;
      }
      return MAX_SCORE;
    }

    //Standard Deviation calibration scoring
    //4% or less = score 10
    //4-7%       = score 9
    //7-10%      = score 8
    //10-13%     = score 7
    //13-16%     = score 6
    //16-19%     = score 5
    //19-22%     = score 4
    //22-24%     = score 3
    //24-26%     = score 2
    //26%+       = score 1
    public static int CalcStdScore(double stdRange)
    {
      for (int i = 0; i < _stdRanges.Count; i++)
      {
        // Both sides are rounded to whole percent before comparing, so 0.044 counts as 4% and
        // scores 10, and 0.09 first fits under 10% at index 2 and scores 8.
        if (Math.Round(stdRange*HUNDRED) <= Math.Round(_stdRanges[i]*HUNDRED))
          return (MAX_SCORE - i);
      }
      return MIN_SCORE;
    }

    public static CalibrationStatus GetCalibrationStatus(int stdScore, int xyScore, int zScore)
    {
      // The deviation score must reach 8, and the XY and Z scores must each reach 6; otherwise the
      // calibration fails outright.
      if (stdScore < MIN_GOOD || xyScore < MIN_MARGINAL || zScore < MIN_MARGINAL)
        return CalibrationStatus.Failed;

      if (xyScore >= MIN_GOOD && zScore >= MIN_GOOD)
        return CalibrationStatus.Passed;

      // Gives Marginal only when exactly one of XY or Z scores 6 or 7, e.g. std 9, XY 8, Z 7; when
      // both are below 8 it fails.
      if (xyScore < MIN_GOOD && zScore < MIN_GOOD)
        return CalibrationStatus.Failed;

      return CalibrationStatus.Marginal;
    }

    public static void Status(ref CalibrationData results)
    {
      // Factory data is detected by Source 0 or a calibration time containing eight zeros; the
      // scores are then left as they were.
      if ((results.Source == 0) || (((results.MagCalTime != null) && (results.MagCalTime.Contains("00000000")))))
      {
        results.Status = CalibrationStatus.FactoryDefaults;
        return;
      }
      int stdScore = CalcStdScore(results.StdDevErr);
      int xyScore = CalcXyScore(results.XyCoverage);
      int zScore = CalcZScore(results.ZCoverage);
      // Stores the three scores on the record so SaveResults can print them beside the raw values.
      results.StdDevPoints = stdScore;
      results.XYCoveragePoints = xyScore;
      results.ZCoveragePoints = zScore;
      results.Status = GetCalibrationStatus(stdScore, xyScore, zScore);
    }

    //write calibration results to csv file
    public static void SaveResults(string fileName, CalibrationData results)
    {
      // Builds plain text lines: the reset time for factory defaults, otherwise the calibration
      // time, the verdict and each value with its score to two decimals.
      string csvText = "Sentinel V Compass Calibration" + Environment.NewLine;
      if (results.Status == CalibrationStatus.FactoryDefaults)
      {
        csvText += "Compass restored to Factory defaults on " + CalibrationData.FormatTime(results.MagCalResetTime) + Environment.NewLine;
      }
      else
      {
        csvText += "Compass calibrated on " + CalibrationData.FormatTime(results.MagCalTime) + Environment.NewLine;
        csvText += "Calibration " + ((results.Status == CalibrationStatus.Passed) ? "PASSED" : (results.Status == CalibrationStatus.Failed) ? "FAILED" : "MARGINAL") + Environment.NewLine;
        csvText += "Standard deviation " + results.StdDevErr.ToString("N2") + " (" + results.StdDevPoints + " points)" + Environment.NewLine;
        csvText += "X-Y coverage " + results.XyCoverage.ToString("N2") + " (" + results.XYCoveragePoints + " points)" + Environment.NewLine;
        csvText += "Z coverage " + results.ZCoverage.ToString("N2") + " (" + results.ZCoveragePoints + " points)" + Environment.NewLine;
      }

      try
      {
        // A failed write is shown in an error box and goes no further, so callers never see the
        // exception.
        System.IO.File.WriteAllText(fileName, csvText, Encoding.UTF8);
      }
      catch (Exception ex)
      {
        string caption = null;
        MessageBoxEx.Error(CommonStrings.Err_PlanV_FailedToWriteToFile + " - " + fileName + " (" + ex.Message + ")", caption);
      }
    }

  }

  public class PniCompassCalManager
  {
    private BasePort _port;
    private CalibrationData _calibrationData;
    /// <summary>
    /// -1 while no calibration runs; 0 to 12 while the twelve-step sequence is under way.
    /// </summary>
    private int _step;

    #region events

    //delegates definition
    public delegate void PniCompassCalManagerChangeHandler();

    //events declaration
    public event PniCompassCalManagerChangeHandler PniCompassCalManagerChange;

    #endregion

    #region events handlers

    public void OnPniCompassCalManagerChange()
    {
      if (PniCompassCalManagerChange != null)
        PniCompassCalManagerChange();
    }

    #endregion

    #region properties

    public AdcpCommunicator AdcpCommunicator { get; set; }

    public int Step
    {
      get { return _step; }
      // Raises the change event on every assignment, even when the value is unchanged.
      set { _step = value; OnPniCompassCalManagerChange(); }
    }

    public CalibrationData CalibrationData
    {
      get { return _calibrationData; }
      set { _calibrationData = value; }
    }

    public string LastError { get; set; }
    public string LastResponse { get; set; }
    public bool WithFixture { get; set; }
    public bool UpLooking { get; set; }
    public int CommandTimeout { get; set; }

    public bool CalibrationInProgress
    {
      get { return Step >= 0; }
    }


    #endregion

    public PniCompassCalManager(BasePort port)
    {
      AdcpCommunicator = new AdcpCommunicator(port);
      _port = port;
      // Defaults: a 5000 ms command timeout, and the field is set directly so that no change event
      // fires during construction.
      CommandTimeout = 5000;
      WithFixture = true;
      UpLooking = true;
      _calibrationData = new CalibrationData();
      _calibrationData.Init();
      _step = -1;
    }

    public bool Connect(ref string error)
    {
      AdcpCommunicator.Port = _port;
      // The communicator's change event fires whether the connection succeeds or fails; on failure
      // Step is also reset.
      if (AdcpCommunicator.ConnectToAdcp(ref error))
      {
        AdcpCommunicator.OnAdcpCommunicatorChange();
        return (true);
      }
      AdcpCommunicator.OnAdcpCommunicatorChange();
      Step = -1;
      return (false);
    }

    public bool CheckTime()
    {
      Thread.Sleep(500);
      LastResponse = AdcpCommunicator.SendCommand("TS?", CommandTimeout);
      // A reply containing "TS 70/" is treated as an unset clock. The PC's local time is then sent
      // with a two-digit year, the year minus its century. The result of setting the time is not
      // checked, and the method always returns true.
      if (LastResponse.Contains("TS 70/"))
      {
        //set real time
        DateTime dt = DateTime.Now;
        int year = dt.Year - ((dt.Year/100)*100);
        string cmd = string.Format("TS{0:00}{1:00}{2:00}{3:00}{4:00}{5:00}", year, dt.Month, dt.Day, dt.Hour, dt.Minute, dt.Second);
        LastResponse = AdcpCommunicator.SendCommand(cmd, CommandTimeout);
      }
      return (true);
    }

    public bool RestoreToFactoryDefaults()
    {
      // Step returns to idle whatever the instrument answers.
      bool success = SendCommand("&AR");
      Step = -1;
      return (success);
    }

    public void InitSerialPort()
    {
      AdcpCommunicator.OnAdcpCommunicatorChange();
    }

    /// <summary>
    /// Sends specified command to the ADCP
    /// </summary>
    /// <param name="cmd">command string</param>
    /// <param name="timeout">timeout value, if 0 CommandTimeout property is used</param>
    /// <returns>true if command succeeded</returns>
    private bool SendCommand(string cmd, int timeout = 0)
    {
      int t = (timeout == 0) ? CommandTimeout : timeout;
      LastResponse = AdcpCommunicator.SendCommand(cmd, t);
      // A reply counts as success only when it is non-empty, has no "ERR", shows the ">" prompt
      // and echoes the command text.
      if (LastResponse.Length == 0 || LastResponse.Contains("ERR") || !LastResponse.Contains(">") || !LastResponse.Contains(cmd))
      {
        LastError = string.Format(CommonStrings.Err_FailedToSendCommand, cmd) + Environment.NewLine + CommonStrings.Response + " '" + LastResponse + "'";
        return (false);
      }
      return (true);
    }

    public void CloseConnection()
    {
      // The port is closed only if it is open, but Step is reset in every case.
      if (_port != null && _port.IsOpen())
        _port.Close();
      Step = -1;
    }

    public bool StartCalibartion()
    {
      // Clears any pending calibration with &AF3 before starting a new one; the && skips &AF1 when
      // the clear fails.
      bool success = SendCommand("&AF3") && SendCommand("&AF1 1 12");
      if (success)
        Step = 0;
      return (success);
    }

    public bool AbortCalibartion()
    {
      // A closed link counts as a successful abort, and no command is sent.
      if (!AdcpCommunicator.IsOpen)
        return (true);

      bool success = SendCommand("&AF3");
      Step = -1;
      return (success);
    }

    public bool SaveCalibration()
    {
      // On failure Step keeps its value, so the calibration still counts as in progress.
      bool success = SendCommand("&AF4");
      if (success)
        Step = -1;
      return (success);
    }

    public bool NextCalibrationStep()
    {
      // Each step gets a fixed 15 s timeout rather than CommandTimeout, so the instrument has time
      // to take its sample.
      bool success = SendCommand("&AF2", 15000);
      if (success)
      {
        // Only the field changes here; the single change event fires at the end through the Step
        // setter.
        _step += 1;
        if (_step == 12)
        {
          CalibrationData c = DecodeStep12Results(LastResponse);
          if (c == null)
          {
            success = false;
            LastError = "Error reading compass score for last step of process";
          }
          else
          {
            CompassCalHelper.Status(ref c);
            CalibrationData = c;
          }
        }
        else
        {
          // For steps 1–11, the instrument's reply must end with the same step number, or the run
          // is abandoned.
          int step = DecodeStepResults(LastResponse);
          if (step != _step)
          {
            success = false;
            LastError = string.Format(CommonStrings.Err_CompassCalStepMismatch, _step, step);
            _step = -1;
          }
        }
      }
      else
        _step = -1;
      // Any path that reset the step cancels the calibration on the instrument; the result of that
      // cancel is ignored.
      if (_step == -1)
        SendCommand("&AF3");
      Step = _step;
      return (success);
    }


    public bool GetCalResults(ref string response)
    {
      // An empty or ERR reply clears the cached data. A reply without a prompt is retried once
      // with double the timeout.
      response = AdcpCommunicator.SendCommand("&AD0", CommandTimeout);
      if (response.Length == 0 || response.Contains("ERR"))
      {
        CalibrationData.Init();
        return (false);
      }

      if (!response.Contains(">"))
      {
        response = AdcpCommunicator.SendCommand("&AD0", 2 * CommandTimeout);
      }

      if (response.Contains(">"))
      {
        //decode response
        CalibrationData c = DecodeCalResults(response);
        // A reply that cannot be decoded keeps the earlier data and returns false.
        if (c == null)
          return (false);
        _calibrationData = c;
        CompassCalHelper.Status(ref _calibrationData);
        return (true);
      }
      return (false);
    }

    //write last calibration results to csv file
    public bool SaveResultsToFile(string fileName)
    {
      // Always returns true, because SaveResults reports write errors itself.
      CompassCalHelper.SaveResults(fileName, CalibrationData);
      return (true);
    }

    public static CalibrationData DecodeCalResults(string response)
    {
      CalibrationData results = null;
      // Splits the reply on spaces, commas, tabs, line ends and the prompt, then reads the last 13
      // tokens, so any leading echo is skipped; e.g. 15 tokens give o = 2. Token o is not read.
      if (response.Length > 40)
      {
        char[] chars = {' ', ',', '\t', '\r', '\n', '>'};
        string[] parts = response.Split(chars, StringSplitOptions.RemoveEmptyEntries);
        if (parts.Length >= 13)
        {
          try
          {
            results = new CalibrationData();
            int o = (parts.Length - 13);
            results.MagCalTime = parts[o + 2];
            results.AccelCalTime = parts[o + 7];
            results.MagCalResetTime = parts[o + 11];
            results.AccelCalResetTime = parts[o + 12];
            results.CalType = int.Parse(parts[o + 1]);
            results.ResetType = int.Parse(parts[o + 10]);
            results.StdDevErr = double.Parse(parts[o + 3], CultureInfo.InvariantCulture);
            results.XCoverage = double.Parse(parts[o + 4], CultureInfo.InvariantCulture);
            results.YCoverage = double.Parse(parts[o + 5], CultureInfo.InvariantCulture);
            results.ZCoverage = double.Parse(parts[o + 6], CultureInfo.InvariantCulture);
            results.XyzAccelCoverage = double.Parse(parts[o + 8], CultureInfo.InvariantCulture);
            results.AccelStdDevErr = double.Parse(parts[o + 9], CultureInfo.InvariantCulture);
            // Both times are compared as plain digit numbers; a reset newer than the calibration
            // marks factory data (Source 0).
            ulong t = ulong.Parse(results.MagCalTime);
            ulong r = ulong.Parse(results.MagCalResetTime);
            results.Source = (r > t) ? 0 : 1;
          }
          catch (Exception)
          {
            results = null;
          }
        }
      }
      return (results);
    }

    public static CalibrationData DecodeStep12Results(string response)
    {
      CalibrationData results = null;
      if (response.Length >= 20)
      {
        char[] chars = { ' ', ',', '\t', '\r', '\n', '>' };
        string[] parts = response.Split(chars, StringSplitOptions.RemoveEmptyEntries);
        // Needs at least 23 tokens but reads only the last 8, taking deviation and coverages from
        // o+2 to o+7. The time strings stay null, and the source is fixed at 1.
        if (parts.Length >= 23)
        {
          try
          {
            results = new CalibrationData();
            int o = (parts.Length - 8);
            results.CalType = 3;
            results.ResetType = 0;
            results.Source = 1;
            results.StdDevErr = double.Parse(parts[o + 2], CultureInfo.InvariantCulture);
            results.XCoverage = double.Parse(parts[o + 3], CultureInfo.InvariantCulture);
            results.YCoverage = double.Parse(parts[o + 4], CultureInfo.InvariantCulture);
            results.ZCoverage = double.Parse(parts[o + 5], CultureInfo.InvariantCulture);
            results.XyzAccelCoverage = double.Parse(parts[o + 6], CultureInfo.InvariantCulture);
            results.AccelStdDevErr = double.Parse(parts[o + 7], CultureInfo.InvariantCulture);
          }
          catch (Exception)
          {
            results = null;
          }
        }
      }
      return (results);
    }

    public static int DecodeStepResults(string response)
    {
      int step = -1;
      // Also splits on '.' and ':', so a trailing step number becomes its own token. An empty
      // reply or a final token that is not a number gives -1.
      char[] chars = {' ', ',', '.', ':', '\t', '\r', '\n', '>'};
      string[] parts = response.Split(chars, StringSplitOptions.RemoveEmptyEntries);
      int count = parts.Length;
      try
      {
        step = int.Parse(parts[count - 1]);
      }
      catch (Exception)
      {
      }
      return (step);
    }


  }
}
