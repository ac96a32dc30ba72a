/*
 * Running statistics of one sensor value over ensembles: count, minimum, maximum, mean and
 * standard deviation, updated one value at a time. Bad values (NaN) are not counted.
 */
using System;

namespace BELTAVEL.Data.PDDriver
{
  /// <summary>
  /// Running statistics of a value
  /// </summary>
  public class Statistics
  {
    private double _sumSquares;

    public Statistics()
    {
      Reset();
    }

    public int Count { get; private set; }
    public double Min { get; private set; }
    public double Max { get; private set; }
    public double Mean { get; private set; }

    /// <summary>
    /// Sample standard deviation
    /// </summary>
    public double StdDev
    {
      get { return Count > 1 ? Math.Sqrt(_sumSquares / (Count - 1)) : 0; }
    }

    /// <summary>
    /// Clear the statistics
    /// </summary>
    public void Reset()
    {
      Count = 0;
      Min = double.NaN;
      Max = double.NaN;
      Mean = 0;
      _sumSquares = 0;
    }

    /// <summary>
    /// Add a value
    /// </summary>
    public void Update(double value)
    {
      if (double.IsNaN(value))
        return;

      Count++;
      Min = (Count == 1) ? value : Math.Min(Min, value);
      Max = (Count == 1) ? value : Math.Max(Max, value);
      double delta = value - Mean;
      Mean += delta / Count;
      _sumSquares += delta * (value - Mean);
    }
  }
}
