/*
 * Holds one computed result with its id, name, units, limits and value, which starts at the
 * default limit.
 */
using System;

namespace BELTAVEL.Data.DataTypes
{
   public class ModelResult
   {
      public ModelResultId Id;
      public string Name;
      public UnitsType BaseUnit;
      public string Unit;
      public double Value { get; set; }
      public Limits Limits { get; set; }
      public Type ObjType { get; set; }
      public string Warning;

      public ModelResult(ModelResultId id, string name, string unit, Type objType, Limits limits, string warning, UnitsType baseUnit = UnitsType.None)
      {
         Id = id;
         Name = name;
         Unit = unit;
         ObjType = objType;
         // Copies the limits so editing them here leaves the caller's object unchanged; null
         // limits throws.
         Limits = limits.Copy();
         Value = Limits.Default;
         Warning = warning;
         BaseUnit = baseUnit;
      }
   }
}
