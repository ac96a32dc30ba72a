using System;

namespace BELTAVEL.Data.PDDriver
{
  /// <summary>
  /// Running statistics of a value
  /// </summary>
  public class Statistics
  {
    public Statistics()
    {
      Reset();
    }

    public int Count { get; private set; }
    public double Min { get; private set; }
    public double Max { get; private set; }
    public double Mean { get; private set; }

    /// <summary>
    /// Clear the statistics
    /// </summary>
    public void Reset()
    {
      Count = 0;
      Min = double.NaN;
      Max = double.NaN;
      Mean = 0;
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
      Mean += (value - Mean) / Count;
    }
  }
}
