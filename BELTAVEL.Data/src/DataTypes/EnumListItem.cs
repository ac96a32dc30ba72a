using System;

namespace BELTAVEL.Data.DataTypes
{
  /// <summary>
  /// Base Class EnumItem
  /// </summary>
  public class EnumListItem
  {
    public string Name { get; set; }
    public int Value { get; set; }

    /// <summary>
    /// Determines if the Enum value is valid.
    /// </summary>
    public bool Valid { get; set; }

    public EnumListItem()
    {
      Valid = true;
    }

    /// <summary>
    /// Creates a string display of the Enum Name.
    /// </summary>
    /// <returns>Enum Name.</returns>
    public override string ToString()
    {
      return Name;
    }
  }
}
