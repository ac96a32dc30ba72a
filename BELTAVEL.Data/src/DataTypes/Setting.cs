/*
 * Defines numeric limits and a setting whose value is kept as text; Value parses ValueString and
 * falls back to Limits.Default, while constructors and CopyFrom clone Limits so each setting owns
 * its bounds.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace BELTAVEL.Data.DataTypes
{
   [Serializable]
   [DataContract]

   public class Limits
   {
      [DataMember] public double Min { get; set; }
      [DataMember] public double Max { get; set; }
      [DataMember] public double Default { get; set; }

      public Limits()
      { }

      public Limits( double min, double max, double def)
      {
         Min = min;
         Max = max;
         Default = def;
      }

      /// <summary>
      /// Returns a separate instance, so a copy can change without touching the source.
      /// </summary>
      public Limits Copy()
      {
         return new Limits() { Min = Min, Max = Max, Default = Default };
      }
   }

   [Serializable]
   [DataContract]
   public class Setting
   {
      [DataMember] public SettingId Id;
      [DataMember] public string Name;
      [DataMember] public UnitsType BaseUnit;
      [DataMember] public string Unit;
      [DataMember] public string ValueString { get; set; }
      /// <summary>
      /// Valid, Value and ObjType are not data members, so only ValueString carries the value, and
      /// a setting restored by DataContract serialization has Valid false and ObjType null.
      /// </summary>
      [XmlIgnore] public bool Valid { get; set; }
      [XmlIgnore] public double Value
      {
         get
         {
            double val;
            // TryParse fails on null or non-numeric text, as in a string-typed setting, and the
            // default limit is returned instead.
            if (Double.TryParse(ValueString, out val))
            {
               return val;
            }

            return Limits.Default;
         }

         set
         {
            // The decimal cast gives short text such as 0.1; NaN or infinity make it throw
            // OverflowException.
            ValueString = ((decimal)value).ToString();
         }
      }

      [DataMember] public Limits Limits { get; set; }
      [XmlIgnore] public Type ObjType { get; set; }

      public Setting()
      { }

      public Setting(SettingId id, string name, string unit, Limits limits, Type objType, UnitsType baseUnit = UnitsType.None )
      {
         Id = id;
         Name = name;
         Unit = unit;
         Limits = limits.Copy();
         // String-typed settings keep ValueString null, so Value reads as Limits.Default until
         // text is assigned.
         if (objType != typeof(string))
         {
            Value = Limits.Default;
         }

         ObjType = objType;
         BaseUnit = baseUnit;
         Valid = true;
      }

      /// <summary>
      /// Copies ValueString rather than Value, so unparsable text carries over unchanged; a null
      /// source Limits throws.
      /// </summary>
      public void CopyFrom(Setting from)
      {
         Id = from.Id;
         Name = from.Name;
         Unit = from.Unit;
         Limits = from.Limits.Copy();
         ValueString = from.ValueString;
         ObjType = from.ObjType;
         BaseUnit = from.BaseUnit;
         Valid = from.Valid;
      }
   }
}
