namespace BELTAVEL.Data.DataTypes
{
  public class ApplicationInfo
  {
    public ApplicationType Application { get; set; }   // See ApplicationType
    public AdcpApplicationDisplay Display { get; set; }  // see AdcpApplicationDisplay
    public int DeploymentDuration { get; set; }         // Positive integer Days
    public int BatteryCount { get; set; }               // Positive integer
    public int EnsemblesPerHour { get; set; }           // Positive integer
    public int PingsPerEnsemble { get; set; }           // Positive integer
    public double PingInterval { get; set; }             // Positive float Seconds
    public double Temperature { get; set; }             // Posive float Celsius known as water temperature
    public CoordinateType CoordinateSystem { get; set; }  // iee CoordinateType



    public ApplicationInfo()
    {
      SetDefaults();
    }

    private void SetDefaults()
    {
      Application = ApplicationType.CurrentsUp;
      Display = AdcpApplicationDisplay.Display_Up_Mounted;

      DeploymentDuration = 1;
      BatteryCount = 1;
      EnsemblesPerHour = 12;
      PingsPerEnsemble = 60;
      PingInterval = 2.0;
      CoordinateSystem = CoordinateType.Earth;
      Temperature = 10.0;
    }
  }
}
