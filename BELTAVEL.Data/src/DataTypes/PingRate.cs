/*
 * Describes one ping rate option: new instances start Valid, and the object's text form is its
 * Name.
 */
namespace BELTAVEL.Data.DataTypes
{
   public class PingRate
   {
      public double Interval { get; set; }

      public string Name { get; set; }

      public double MatchingTp { get; set; }

      public bool Valid { get; set; }

      public PingRate()
      {
         Valid = true;
      }

      public override string ToString()
      {
         return Name;
      }
   }
}
