/*
 * Declares an empty class whose only member is a parameterless constructor.
 */
namespace BELTAVEL.Data.DataTypes
{
  public class OADate
  {
    public OADate()
    {
    }
  }
}
