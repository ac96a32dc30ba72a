using System.Collections.Generic;

namespace BELTAVEL.Data.PDDriver
{

  /// <summary>
  /// Analyze data
  /// Calculate Statistic on the sensors using the ensemble data
  /// </summary>
  public class DataAnalyzer
  {
    /// <summary>
    /// Constructor
    /// Initialize the sensor holders of the statistics
    /// </summary>
    public DataAnalyzer()
    {
      Sensors = new List<Statistics>();
      int count = 84;
      for (int num = 0; num < count; num++)
      {
        Sensors.Add(new Statistics());
      }
    }

    /// <summary>
    /// Size used for sensor stats
    /// </summary>
    public List<Statistics> Sensors { get; set; }

    /// <summary>
    /// Reset the statistics
    /// </summary>
    public void Reset()
    {
      int count = 84;
      for (int i = 0; i < count; i++)
      {
        Sensors[i].Reset();
      }
    }

    /// <summary>
    /// Run the statistics on the ensemble
    /// </summary>
    /// <param name="ensemble">PD0 ensemble data</param>
    public void Anylyze(PD0Ensemble ensemble)
    {
      int count = 84;
      double[] values = new double[count];
      VariableLeader vmData = ensemble.VariableLeader;

      // Initialize
      values[0] = vmData.Pitch;
      values[1] = vmData.Roll;
      values[2] = vmData.Heading;
      values[3] = vmData.Temperature;
      values[4] = vmData.PreciseDepth;

      // Anylyze
      for (int i = 0; i < count; i++)
      {
        Sensors[i].Update(values[i]);
      }
    }
  }
}
