/*
 * Converts numbers between units and turns raw bytes and seconds into display values with unit
 * names. Metric prefixes, angles and time use fixed factors, while memory and duration formatting
 * step up through larger units. A static constructor fills two tables through LoadUnits, one
 * mapping each unit to its abbreviation and one pairing SI units with English ones; the
 * abbreviation lookups, GetValue and SetValue read them together with the shared UnitsSystem and
 * TemperatureUnits settings, where a TemperatureUnits of 0 or more governs Celsius alone and
 * overrides UnitsSystem.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading;
using System.Linq;

namespace BELTAVEL.Data.DataTypes
{
   using BELTAVEL.CommonStrings;

   public static class Units
   {
      private const double PI_IN_DEG = 180.0;
      private const double BASE_TO_MILLI = 1000.0;
      private const double MILLI_TO_BASE = 0.001;
      private const double BASE_TO_CENTI = 100.0;
      private const double CENTI_TO_BASE = 0.01;
      private const double BASE_TO_DECI = 10.00;
      private const double DECI_TO_BASE = 0.1;
      /// <summary>
      /// Kilo factors run opposite to the sub-unit ones: ToKilo(1500) gives 1.5.
      /// </summary>
      private const double BASE_TO_KILO = 0.001;
      private const double KILO_TO_BASE = 1000.0;

      /// <summary>
      /// Equals pi/180, about 0.01745, so DegToRad(180) gives pi and RadToDeg divides by the same
      /// factor.
      /// </summary>
      private const double DEG_TO_RAD = (2.0 * Math.PI / 360.0);
      private const double MAX_DEGREES = 360.0;

      private const double FEET_PER_METER = 3.280839895013123;
      /// <summary>
      /// The second and third powers of FEET_PER_METER, for converting areas and volumes.
      /// </summary>
      private const double FEET_PER_METER_2 = 10.76391041670972;
      private const double FEET_PER_METER_3 = 35.31466672148858;

      private const double C_TO_F_SCALE = 1.8;
      private const double C_TO_F_OFFSET = 32.0;
      private const double HOURS_IN_DAY = 24.0;
      private const double MINUTES_IN_HOUR = 60.0;
      private const double SECONDS_IN_MIN = 60.0;
      private const double SECONDS_IN_HOUR = SECONDS_IN_MIN * MINUTES_IN_HOUR;
      /// <summary>
      /// Binary step used for memory sizes, so 1 KB here is 1024 bytes.
      /// </summary>
      private const int MEM_MULTIPLIER = 1024;

      public static double FromMilli(double value) => value * MILLI_TO_BASE;
      public static double ToMilli(double value) => value * BASE_TO_MILLI;
      /// <summary>
      /// The rounding versions use Math.Round's default half-to-even mode: ToCentiRound(0.125)
      /// turns 12.5 into 12, not 13.
      /// </summary>
      public static int ToMilliRound(double value) => (int) Math.Round(value * BASE_TO_MILLI);

      public static double FromCenti(double value) => value * CENTI_TO_BASE;
      public static double ToCenti(double value) => value * BASE_TO_CENTI;
      public static int ToCentiRound(double value) => (int) Math.Round(value * BASE_TO_CENTI);

      public static double FromDeci(double value) => value * DECI_TO_BASE;
      public static double ToDeci(double value) => value * BASE_TO_DECI;
      public static int ToDeciRound(double value) => (int) Math.Round(value * BASE_TO_DECI);

      public static double FromKilo(double value) => value * KILO_TO_BASE;
      public static double ToKilo(double value) => value * BASE_TO_KILO;
      public static int ToKiloRound(double value) => (int) Math.Round(value * BASE_TO_KILO);

      public static double PiInDegrees => PI_IN_DEG;
      public static double MaxDegrees => MAX_DEGREES;
      public static double DegToRad(double value) => value * DEG_TO_RAD;
      /// <summary>
      /// Adds 360 once when checkNegative is set, so -pi/2 becomes 270 degrees; results below -360
      /// stay negative.
      /// </summary>
      public static double RadToDeg(double value, bool checkNegative = false)
      {
         value = value / DEG_TO_RAD;
         if (checkNegative && value < 0.0)
         {
            value += MAX_DEGREES;
         }

         return value;
      }

      public static double ToPercentage(double value) => value * BASE_TO_CENTI;

      /// <summary>
      /// 86400 is the seconds in a day, so 172800 seconds is 2 days.
      /// </summary>
      public static double SecondsToDays(double seconds) => seconds / 86400.0;
      public static double DaysToSeconds(double days) => days * 86400.0;

      /// <summary>
      /// Divides by 3600, so 7200 seconds is 2 hours.
      /// </summary>
      public static double SecondsToHours(double seconds) => seconds / (SECONDS_IN_MIN * MINUTES_IN_HOUR);
      public static double HoursToSeconds(double hours) => hours * SECONDS_IN_HOUR;

      public static double SecondsToMinutes(double seconds) => seconds / SECONDS_IN_MIN;
      public static double MinutesToSeconds(double minutes) => minutes * SECONDS_IN_MIN;

      public static double MinutesToHours(double minutes) => minutes / 60.0;
      public static double HoursToMinutes(double hours) => hours * 60.0;

      public static double HoursToDays(double hours) => hours / HOURS_IN_DAY;
      public static double DaysToHours(double days) => days * HOURS_IN_DAY;

      /// <summary>
      /// Subtracts the epoch midnight built here without looking at the input's Kind, so a local
      /// time is counted as if on the same clock; the int cast drops fractions toward zero, turning
      /// 1.9 seconds into 1.
      /// </summary>
      public static int DatTimeToEpochSeconds(DateTime dateTime)
      {
         DateTime epoch = new DateTime(1970, 1, 1);
         TimeSpan timeSpan = dateTime - epoch;
         return (int)timeSpan.TotalSeconds;
      }

      // Converts gb to bytes
      public static double GbToBytes( int gb)
      {
         // Multiplies by 1024 cubed in double arithmetic, so GbToBytes(2) is 2,147,483,648, one
         // past the largest int.
         return gb * Math.Pow(MEM_MULTIPLIER, 3.0);
      }

      // Formats memory depending on size of the bytes using normal memory guidelines (i.e. 1024 = KB)
      public static void FormatMemory( ref double mem, ref string units)
      {
         string[] units_names = { CommonStrings.UnitBytes, CommonStrings.UnitKiloBytesAbbr, CommonStrings.UnitMegaBytesAbbr, CommonStrings.UnitGigaBytesAbbr, CommonStrings.UnitTeraBytesAbbr };
         int units_idx = 0;
         // Divides by 1024 until the value drops below 1024 or terabytes are reached: 1,572,864
         // bytes becomes 1536 KB, then 1.5 MB. Values under 1024, including negatives, stay in
         // bytes, and the incoming units text is overwritten.
         while (mem >= MEM_MULTIPLIER && units_idx < units_names.Length-1)
         {
            units_idx++;
            mem = mem / MEM_MULTIPLIER;
         }

         units = units_names[units_idx];
      }

      // Duration is given in seconds, and is converted to and units are set to secs, min, hours, days, or month
      public static void FormatDuration( ref double duration, ref string units, bool abbr = false, int precision = 0)
      {
         // Copies the thread's formatting culture into its UI culture before the unit names are
         // read, and leaves that change in place on the thread afterwards.
         CultureInfo cultureInfo = Thread.CurrentThread.CurrentCulture;
         Thread.CurrentThread.CurrentUICulture = cultureInfo;

         // Days and months have one form, so abbr only changes the first three names.
         string[] units_names = { abbr ? CommonStrings.UnitSecondsAbbr : CommonStrings.UnitSeconds, abbr ? CommonStrings.UnitMinutesAbbr : CommonStrings.UnitMinutes,
                                  abbr ? CommonStrings.UnitHoursAbbr : CommonStrings.UnitHours, CommonStrings.UnitDays, CommonStrings.UnitMonths };

         // Negative durations also land here and stay in seconds.
         if (duration < SECONDS_IN_MIN)
         {
            duration = Math.Round(duration, precision);
            units = units_names[0];
            return;
         }

         duration = duration / SECONDS_IN_MIN;
         if (duration < MINUTES_IN_HOUR)
         {
            duration = Math.Round(duration, precision);
            units = units_names[1];
            return;
         }

         duration = duration / MINUTES_IN_HOUR;
         if (duration < HOURS_IN_DAY)
         {
            // Scaling by 10 before rounding keeps one more decimal than precision asks: 5400 s is
            // 90 min, then 1.5 h with the default precision 0.
            duration = DECI_TO_BASE * Math.Round(duration * BASE_TO_DECI, precision);
            units = units_names[2];
            return;
         }

         duration = duration / HOURS_IN_DAY;
         // A month is taken as 30 days: 259200 s comes out as 3.0 days, while 90 days of seconds
         // come out as 3.0 months.
         if (duration < 30.0)
         {
            duration = DECI_TO_BASE * Math.Round(duration * BASE_TO_DECI, precision);
            units = units_names[3];
            return;
         }

         duration = duration / 30.0;
         duration = DECI_TO_BASE * Math.Round(duration * BASE_TO_DECI, precision);
         units = units_names[4];
      }

      public const double COUNTS_TO_DB = 0.43;

      /// <summary>
      /// The dictionaries must exist before LoadUnits clears and fills them; TemperatureUnits
      /// starts at -1, meaning no temperature override, and the system starts as SI.
      /// </summary>
      static Units()
      {
         _units = new Dictionary<UnitsType, string>();
         _siToEnglish = new Dictionary<UnitsType, UnitsType>();

         UnitsSystem = UnitsSystemType.SI;
         TemperatureUnits = -1;
         LoadUnits();
      }

      public static UnitsSystemType UnitsSystem { get; set; }
      /// <summary>
      /// Any value of 0 or more makes Celsius values ignore UnitsSystem; only 1 turns them into
      /// Fahrenheit.
      /// </summary>
      public static int TemperatureUnits { get; set; }

      /// <summary>
      /// Swaps an SI unit for its English pair when the system or the temperature override calls
      /// for it, then looks up the abbreviation: with English selected, Meters yields the feet
      /// abbreviation. Units missing from the table, such as Meters2, and any exception give an
      /// empty string.
      /// </summary>
      public static string GetAbbrUnitsString(UnitsType unit)
      {
         try
         {
            if (TemperatureUnits >= 0 && unit == UnitsType.Celcius)
            {
               // temperature had special override
               // use farenheit or celcius
               if (TemperatureUnits == 1 && _siToEnglish.ContainsKey(unit))
               {
                  unit = _siToEnglish[unit];
               }
            }
            else if (UnitsSystem == UnitsSystemType.English && _siToEnglish.ContainsKey(unit))
            {
               unit = _siToEnglish[unit];
            }
            if (_units.ContainsKey(unit))
            {
               return _units[unit];
            }
         }
         catch (Exception)
         {
         }

         return String.Empty;
      }

      public static string GetUnitsLabel(UnitsType unit)
      {
         // An empty abbreviation, as for UnitsType.None, is returned as is so no empty parentheses
         // appear; otherwise "m" becomes " (m)".
         var u = GetAbbrUnitsString(unit);
         if (!String.IsNullOrEmpty(u))
         {
            u = " (" + u + ")";
         }

         return u;
      }

      /// <summary>
      /// Works in reverse: finds the unit whose abbreviation matches the text, then returns its
      /// counterpart's abbreviation for the current system, so under SI the feet abbreviation maps
      /// to the meters one, and under English the meters abbreviation goes through the typed
      /// overload to feet. Text with no match, or whose unit has no pair, is returned unchanged.
      /// </summary>
      public static string GetAbbrUnitsString(string unit)
      {
         try
         {
            foreach (var item in _units)
            {
               if (item.Value == unit)
               {
                  var ut = item.Key;
                  if (UnitsSystem == UnitsSystemType.SI)
                  {
                     if (_siToEnglish.ContainsValue(ut) == true)
                     {
                        var siUnit = _siToEnglish.FirstOrDefault(x => x.Value == ut);
                        return GetAbbrUnitsString(siUnit.Key);
                     }
                  }
                  else if (_siToEnglish.ContainsKey(ut) == true)
                  {
                     return GetAbbrUnitsString(ut);
                  }
               }
            }
         }
         catch (Exception)
         {
         }

         return unit;
      }

      /// <summary>
      /// Turns a value stored in its base SI unit into the displayed one, with Celsius taking the
      /// temperature override first when set: under English, 10 m becomes about 32.81 ft, 1 m³
      /// about 35.31 ft³ and 20 °C becomes 68 °F. Units outside these groups, such as seconds, pass
      /// through.
      /// </summary>
      public static double GetValue(double value, UnitsType baseUnit)
      {
         if (TemperatureUnits >= 0 && baseUnit == UnitsType.Celcius)
         {
            //do conversion if temperature farenheit selected
            if (TemperatureUnits == 1)
            {
               value = value *C_TO_F_SCALE + C_TO_F_OFFSET;
            }
         }
         else if (UnitsSystem == UnitsSystemType.English)
         {
            if (baseUnit == UnitsType.Meters || baseUnit == UnitsType.MetersPerSecond)
            {
               value *= FEET_PER_METER;
            }
            if (baseUnit == UnitsType.Meters2 || baseUnit == UnitsType.Meters2PerSecond)
            {
               value *= FEET_PER_METER_2;
            }
            if (baseUnit == UnitsType.Meters3 || baseUnit == UnitsType.Meters3PerSecond)
            {
               value *= FEET_PER_METER_3;
            }
            else if (baseUnit == UnitsType.Celcius)
            {
               value = value * C_TO_F_SCALE + C_TO_F_OFFSET;
            }
         }

         return value;
      }

      /// <summary>
      /// Undoes GetValue under the same settings, turning entered display values back into base
      /// units: 68 °F gives 20 °C and 32.81 ft gives about 10 m.
      /// </summary>
      public static double SetValue(double value, UnitsType baseUnit)
      {
         if (TemperatureUnits >= 0 && baseUnit == UnitsType.Celcius)
         {
            //do conversion if temperature farenheit selected
            if (TemperatureUnits == 1)
            {
               value = (value -C_TO_F_OFFSET) / C_TO_F_SCALE;
            }
         }
         else if (UnitsSystem == UnitsSystemType.English)
         {
            if (baseUnit == UnitsType.Meters || baseUnit == UnitsType.MetersPerSecond)
            {
               value /= FEET_PER_METER;
            }
            if (baseUnit == UnitsType.Meters2 || baseUnit == UnitsType.Meters2PerSecond)
            {
               value /= FEET_PER_METER_2;
            }
            if (baseUnit == UnitsType.Meters3 || baseUnit == UnitsType.Meters3PerSecond)
            {
               value /= FEET_PER_METER_3;
            }
            else if (baseUnit == UnitsType.Celcius)
            {
               value = (value - C_TO_F_OFFSET) / C_TO_F_SCALE;
            }
         }

         return value;
      }

      /// <summary>
      /// Clears before adding because Dictionary.Add throws on a repeated key; calling it again
      /// rebuilds both tables from the current CommonStrings values. Only meters, meters per second
      /// and Celsius get English pairs, and area and volume units get no abbreviation entry.
      /// </summary>
      public static void LoadUnits()
      {
         _units.Clear();
         _units.Add(UnitsType.None, String.Empty);
         _units.Add(UnitsType.Bytes, CommonStrings.UnitBytes);
         _units.Add(UnitsType.Meters, CommonStrings.UnitMetersAbbr);
         _units.Add(UnitsType.Feet, CommonStrings.UnitFeetAbbr);
         _units.Add(UnitsType.MetersPerSecond, CommonStrings.UnitMetersPerSecAbbr);
         _units.Add(UnitsType.FeetPerSecond, CommonStrings.UnitFeetPerSecondAbbr);
         _units.Add(UnitsType.Seconds, CommonStrings.UnitSecondsAbbr);
         _units.Add(UnitsType.Days, CommonStrings.UnitDays);
         _units.Add(UnitsType.Counts, CommonStrings.UnitCounts);
         _units.Add(UnitsType.Degrees, CommonStrings.UnitDegreesAbbr);
         _units.Add(UnitsType.Radians, CommonStrings.UnitRadiansAbbr);
         _units.Add(UnitsType.Celcius, CommonStrings.UnitDegCelsiusAbbr);
         _units.Add(UnitsType.Fahrenheit, CommonStrings.UnitFahrenheitAbbr);
         _units.Add(UnitsType.Decibels, CommonStrings.UnitDecibelAbbr);
         _units.Add(UnitsType.Volts, CommonStrings.UnitsVoltsAbbr);
         _units.Add(UnitsType.KiloPascal, CommonStrings.UnitsKiloPascalAbbr);
         _units.Add(UnitsType.WattHour, CommonStrings.UnitsWattHourAbbr);
         _units.Add(UnitsType.KiloHertz, CommonStrings.UnitKiloHetzAbbr);
         _units.Add(UnitsType.CentimetersPerSecond, CommonStrings.UnitCentimetersPerSecondAbbr);
         _units.Add(UnitsType.Hours, CommonStrings.UnitHours);
         _units.Add(UnitsType.Hertz, CommonStrings.UnitsHertzAbbr);
         _units.Add(UnitsType.Last, string.Empty);

         _siToEnglish.Clear();
         _siToEnglish.Add(UnitsType.Meters, UnitsType.Feet);
         _siToEnglish.Add(UnitsType.MetersPerSecond, UnitsType.FeetPerSecond);
         _siToEnglish.Add(UnitsType.Celcius, UnitsType.Fahrenheit);
      }

      private static readonly Dictionary<UnitsType, string> _units;
      private static readonly Dictionary<UnitsType, UnitsType> _siToEnglish;
   }
}
