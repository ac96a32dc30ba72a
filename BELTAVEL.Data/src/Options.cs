/*
 * Builds and holds an in-memory catalogue of instrument models, deployment application presets,
 * ping rates and small named-value lists offered as choices, and answers lookups over them. The
 * constructor fills every list once by calling the Create methods in a fixed order, so each ADCP's
 * position in Adcps follows that order. Most lookups search the lists with LINQ SingleOrDefault or
 * Single, so a duplicate match throws, and a missing match gives null (or an exception for
 * Single). GetAdcpByFrequency combines frequency thresholds with the name lookup and may build a
 * fresh entry that is not listed. Cleanup empties and drops the lists, after which lookups that
 * read a dropped list throw NullReferenceException.
 */
using System;
using BELTAVEL.CommonStrings;
using BELTAVEL.Data.DataTypes;
using System.Collections.Generic;
using System.Linq;

namespace BELTAVEL.Data {
    using CommonStrings = BELTAVEL.CommonStrings.CommonStrings;
    /// <summary>
    /// Every list is a public mutable field, so any caller can add, remove or replace entries, and
    /// the lookups see those changes directly. Each instance creates its own lists through the
    /// field initializers, so two Options objects share no list.
    /// </summary>
    public class Options
    {
        #region Declaration
        // ADCP types
        public List<Adcp> Adcps = new List<Adcp>();
        /// <summary>
        /// Six application presets, one for each ApplicationType used here; GetApplicationByType
        /// and GetAppById both rely on each type appearing only once.
        /// </summary>
        public List<ApplicationInfo> Apps = new List<ApplicationInfo>();
        /// <summary>
        /// Eleven preset rates, searched by exact MatchingTp equality.
        /// </summary>
        public List<PingRate> PingRates = new List<PingRate>();
        // Other option types
        public List<EnumListItem> CoordinateSystems = new List<EnumListItem>();
        /// <summary>
        /// Each of these lists pairs a display name with an integer Value. The Value identifies the
        /// choice, not the position, because some lists skip numbers.
        /// </summary>
        public List<EnumListItem> VelocityReferences = new List<EnumListItem>();
        public List<EnumListItem> RangeToBoundarySources = new List<EnumListItem>(); 
        public List<EnumListItem> Bandwidths = new List<EnumListItem>();
        public List<EnumListItem> Communications = new List<EnumListItem>();
        public List<EnumListItem> Orientations = new List<EnumListItem>();
        public List<EnumListItem> OutputFormats = new List<EnumListItem>();
        public List<EnumListItem> InputTriggers = new List<EnumListItem>();
        public List<EnumListItem> OutputTriggers = new List<EnumListItem>(); 
        #endregion

        /// <summary>
        /// Each list starts empty from its field initializer, and each Create call only appends.
        /// Calling one of the public Create methods again after construction adds duplicates, which
        /// makes the SingleOrDefault lookups over that list throw.
        /// </summary>
        public Options()
        {
            // Sentinel V entries come first and take indexes 0 to 5: the 5-beam V20, V50 and V100,
            // then the 4-beam V20, V50 and V100. Each 4-beam entry copies its 5-beam twin except
            // for Id, SubName, BeamCount and ImageName, so GetAdcpByName needs the beam count to
            // tell them apart.
            CreateSentinelVTypes();
            // ChannelMaster entries at indexes 6 to 8 (1200, 600 and 300 kHz) all share the name
            // "ChannelMaster" and BeamCount 3. Every range coefficient and NominalTransmitPower is
            // zero, and each entry sets a DefaultPingInterval. They differ by ExactFrequency,
            // which GetAdcpByFrequency rounds to 1229, 614 and 307.
            CreateChannelMasterTypes();
            // The one listed unknown entry lands at index 9. GetAdcpById(ADCP_Unknown) finds it
            // only while no other ADCP_Unknown entry is in the list.
            CreateUnknownADCP();
            // Pinnacle DR and SC take indexes 10 and 11.
            CreatePinnacleTypes();
            // Workhorse 1200, 600 and 300 kHz take indexes 12 to 14.
            CreateWorkhorseTypes();
            // Coastal Profile entries at indexes 15 to 17 all use the name "Workhorse Proteus"
            // with BeamCount 4. GetAdcpByName("Workhorse Proteus", 4) therefore matches three
            // entries, and SingleOrDefault throws InvalidOperationException, so these entries are
            // reached by Id. Their limits mirror the Workhorse entry at the same frequency, while
            // their range coefficients and transmit power repeat the Sentinel V20, V50 and V100
            // values.
            CreateCoastalProfileTypes();
            // Application presets do not depend on the ADCP list; their order matters only to code
            // that reads Apps by position.
            CreateApplicationTypes();
            // Ping rates are appended fastest-last, with the "As fast as possible" entry at the
            // end.
            CreatePingRates();
            // Coordinate-system names come from CommonStrings and values from CoordinateType,
            // unlike the lists below that use literal integers.
            CreateCoordinateSystems();
            CreateVelocityReferences();
            CreateRangeToBoundarySources();
            CreateBandwidths();
            CreateCommunications();
            CreateOrientations();
            CreateOutputFormats();
            CreateInputTriggers();
            CreateOutputTriggers();
        }

        // Release the option lists
        ~Options()
        {
            // The finalizer runs on the garbage collector's finalizer thread at an unpredictable
            // time. Its only work is emptying and dropping the lists through Cleanup.
            Cleanup();
        }

        /// <summary>
        /// Return the ADCP name based on the firmware
        /// </summary>
        /// <param name="firmware">Firmware version.</param>
        /// <returns>Full ADCP Type.</returns>
        public static string GetADCPName(int firmware)
        {
            // Maps a firmware number to a family name without touching any list, so it still works
            // after Cleanup. Leading zeros such as 08 and 09 are ordinary decimal literals in C#.
            // Several numbers share a family: for example, 50 gives "Workhorse", and both 77 and
            // 78 give "Workhorse II". Any number not listed, such as 60 or a negative value, gives
            // "Unknown".
            switch (firmware)
            {
                case 04:
                case 05: return "Broadband";
                case 08:
                case 11:
                case 16:
                case 43:
                case 50:
                case 51:
                case 52: return "Workhorse";
                case 09:
                case 37:
                case 53:
                case 19: return "Navigator";
                case 10: return "RioGrande";
                case 14:
                case 23: return "Ocean Surveyor";
                case 28: return "ChannelMaster";
                case 31: return "StreamPro";
                case 34: return "Explorer";
                case 41: return "DVS";
                case 44:
                case 55: return "RiverRay";
                case 47: return "SentinelV";
                case 56: return "RiverPro";
                case 57: return "Pioneer";
                case 61: return "Pinnacle";
                case 66: return "SentinelV RT";
                case 67: return "Pathfinder";
                case 74: return "Tasman";
                case 77:
                case 78: return "Workhorse II";
                case 83: return "DVL";
                case 84: return "Workhorse Proteus";
                default: return "Unknown";
            }
        }

        /// <summary>
        /// Remove heap allocated objects
        /// </summary>
        public void Cleanup()
        {
            // Clean ADCP ranges
            // Delete each list if it exist
            if (Adcps != null)
            {
                // Clear empties the list object itself, which also affects anyone else holding a
                // reference to it. Setting the field to null makes later reads through this
                // Options fail. The null check lets Cleanup run more than once, for example
                // explicitly and then again from the finalizer.
                Adcps.Clear();
                Adcps = null;
            }

            // Clean apps
            if (Apps != null)
            {
                Apps.Clear();
                Apps = null;
            }

            // Clean ping rates
            if (PingRates != null)
            {
                PingRates.Clear();
                PingRates = null;
            }

            // Clean Coordinate systems
            if (CoordinateSystems != null)
            {
                CoordinateSystems.Clear();
                CoordinateSystems = null;
            }

            // Clean VelocityReferences
            if (VelocityReferences != null)
            {
                VelocityReferences.Clear();
                VelocityReferences = null;
            }

            // Clean RangeToBoundarySources
            if (RangeToBoundarySources != null)
            {
                RangeToBoundarySources.Clear();
                RangeToBoundarySources = null;
            }

            // Clean Bandwidths
            if (Bandwidths != null)
            {
                Bandwidths.Clear();
                Bandwidths = null;
            }

            // Clean Communications
            if (Communications != null)
            {
                Communications.Clear();
                Communications = null;
            }

            // Clean Orientations
            if (Orientations != null)
            {
                Orientations.Clear();
                Orientations = null;
            }

            // Clean InputTriggers
            if (InputTriggers != null)
            {
                InputTriggers.Clear();
                InputTriggers = null;
            }

            // Clean OutputTriggers
            if (OutputTriggers != null)
            {
                OutputTriggers.Clear();
                OutputTriggers = null;
            }
        }

        /// <summary>
        /// Get the application information from the given id.
        /// </summary>
        /// <param name="appType">application id.</param>
        /// <returns>Return the application with the matching id.</returns>
        public ApplicationInfo GetApplicationByType(ApplicationType appType)
        {
            // SingleOrDefault returns null when no preset has this type and throws
            // InvalidOperationException if two presets do; with the six presets built here each
            // type is unique. After Cleanup, Apps is null and this line throws
            // NullReferenceException.
            return Apps.SingleOrDefault(x => x.Application == appType);
        }

        /// <summary>
        /// Get an ADCP with the given id.
        /// </summary>
        /// <param name="adcpId">ADCP Id.</param>
        /// <returns>Return the ADCP with the matching id otherwise NULL.</returns>
        public Adcp GetAdcpById(Adcp.SystemId adcpId)
        {
            // Linear search on the Id enum, returning null on no match. Entries built on the fly
            // by GetAdcpByFrequency are never added to Adcps, so they are not found here.
            return Adcps.SingleOrDefault(x => x.Id == adcpId);
        }

        /// <summary>
        /// Get an ADCP with the given id.
        /// </summary>
        /// <param name="adcpId">ADCP Id.</param>
        /// <returns>Return the ADCP with the matching id otherwise NULL.</returns>
        public Adcp GetAdcpByIdString(string adcpId)
        {
            // Compares against the enum member's name as produced by ToString, for example
            // "Workhorse_600". The == compare is ordinal and case-sensitive, so "workhorse_600"
            // gives null.
            return Adcps.SingleOrDefault(x => x.Id.ToString() == adcpId);
        }

        /// <summary>
        /// Get the index of the ADCP by id.
        /// </summary>
        /// <param name="adcpId">ADCP Id.</param>
        /// <returns>index of the ADCP.</returns>
        public int GetAdcpIndexById(Adcp.SystemId adcpId)
        {
            // -1 means not found. The loop stops at the first match, so unlike the SingleOrDefault
            // lookups, a duplicate Id returns the earlier index instead of throwing.
            int index = -1;
            for (int i = 0; i < Adcps.Count; i++)
            {
                if (Adcps[i].Id == adcpId)
                {
                    index = i;
                    break;
                }
            }
            return index;
        }

        /// <summary>
        /// Return the ADCP with the matching name and beam count.
        /// </summary>
        /// <param name="name">Name to look for.</param>
        /// <param name="beamCount">Number of beams.</param>
        /// <returns>ADCP that matches the name and number of beams.</returns>
        public Adcp GetAdcpByName(string name, int beamCount)
        {
            // Name and beam count must both match exactly. Each Sentinel V name appears twice,
            // split by BeamCount 5 or 4. Asking for "Workhorse Proteus" with 4 matches three
            // entries and throws.
            return Adcps.SingleOrDefault(x => x.Name == name &&  x.BeamCount == beamCount);
        }

        /// <summary>
        /// Return the ADCP information based on the ADCP Frequency and beam count
        /// </summary>
        /// <param name="frequency">Frquency to get the ADCP information.</param>
        /// <param name="beamCount">Beam count.</param>
        /// <param name="majorFw">Firmware version.</param>
        /// <returns>object containing the ADCP information.</returns>
        public Adcp GetAdcpByFrequency(int frequency, int beamCount, int majorFw = 0)
        {
            // Four or more beams take the Pinnacle, Sentinel V or synthesized path, and exactly
            // two beams take the ChannelMaster path. 0, 1 or 3 beams fall through to null, even
            // though the listed ChannelMaster entries have BeamCount 3.
            if (beamCount >= 4)
            {
                // Frequency 44 returns the Pinnacle SC entry whatever the beam count or firmware,
                // so this method never picks Pinnacle DR.
                if (frequency == 44) // Pinnacle
                {
                    return GetAdcpByName("Pinnacle SC", 4);                    
                }

                // With majorFw left at 0 the model is taken to be Sentinel V. Otherwise
                // AdcpHelper.GetAdcpType decides, called with 5 as its second argument.
                AdcpType type = AdcpType.SentinelV;
                
                if (majorFw != 0)
                    type = AdcpHelper.GetAdcpType(majorFw, 5);

                if (type == AdcpType.SentinelV)
                {
                    var name = "Sentinel V";
                    // Thresholds choose the suffix: 983 gives "Sentinel V20", 899 and 491 give
                    // "Sentinel V50", and 399 and 307 give "Sentinel V100". The name is then
                    // looked up with the caller's beam count, so 4 or 5 finds an entry and 6 or
                    // more returns null.
                    if (frequency >= 900)
                        name += "20";
                    else if (frequency >= 400)
                        name += "50";
                    else
                        name += "100";

                    return GetAdcpByName(name, beamCount);
                }
                
                // For any other type a fresh unknown entry is built and not added to Adcps, so
                // each call returns a new object. Its Name becomes the enum member's name, and
                // both frequency fields take the integer frequency. Its Id stays ADCP_Unknown, and
                // its limits and coefficients keep the unknown defaults.
                var adcp = CreateUnknownAdcpEntry();
                
                adcp.Name = type.ToString();
                adcp.Frequency = frequency;
                adcp.ExactFrequency = frequency;
                adcp.BeamCount = beamCount;
                
                return adcp;
            }
            
            if (beamCount == 2)
            {
                // Matches on rounded ExactFrequency: 1228.8 becomes 1229, 614.4 becomes 614 and
                // 307.2 becomes 307, so passing 1200, 600 or 300 finds nothing and returns null.
                // The entries' BeamCount is not checked.
                return Adcps.SingleOrDefault(x => x.Name == "ChannelMaster" && (int)Math.Round(x.ExactFrequency) == frequency);
            }

            // Also reached when beamCount is zero or negative.
            return null;
        }        

        /// <summary>
        /// Create the SentinelV ADCP range for ADCP Types.
        /// </summary>
        public void CreateSentinelVTypes()
        {
            // Add 5 Beam SentinelV20 types
            Adcps.Add(new Adcp
            {
                Id = Adcp.SystemId.SentinelV20_5Beam,
                Name = "Sentinel V20",
                SubName = "5 Beams",
                Frequency = 1000,
                ExactFrequency = 983,
                MaximumBtRange = 45,
                BtSampleSize = 0.0006781,
                BeamCount = 5,
                BeamAngle = 25,
                ImageName = "V20_5_pop",
                CellSize = new Limits { Min = 0.25, Max = 2.4, Default = 1 },
                Blank = new Limits { Min = 0, Max = 20, Default = 0.4 },
                Range = new Limits { Min = 1, Max = 50, Default = 20 },
                ProfileRangeCoefficient = 13.04,
                ProfileRangeExponent = -0.564,
                ProfileRangeBinCoefficient = 1.0,
                ProfileRangeBinExponent = 0.155,
                BtRangeCoefficient = 21.68,
                BtRangeExponent = -0.744,
                NominalTransmitPower = 8,
                NominalRange = 20,
            });
            
            // Add 5 Beam SentinelV50 types
            Adcps.Add(new Adcp
            {
                Id = Adcp.SystemId.SentinelV50_5Beam,
                Name = "Sentinel V50",
                SubName = "5 Beams",
                Frequency = 500,
                ExactFrequency = 491.5,
                MaximumBtRange = 125,
                BtSampleSize = 0.001356,
                BeamCount = 5,
                BeamAngle = 25,
                ImageName = "V50_5_pop",
                CellSize = new Limits { Min = 0.5, Max = 4.8, Default = 2 },
                Blank = new Limits { Min = 0, Max = 50, Default = 1 },
                Range = new Limits { Min = 2, Max = 150, Default = 50 },
                ProfileRangeCoefficient = 16.5,
                ProfileRangeExponent = -0.578,
                ProfileRangeBinCoefficient = 0.884,
                ProfileRangeBinExponent = 0.182,
                BtRangeCoefficient = 25.31,
                BtRangeExponent = -0.778,
                NominalTransmitPower = 12,
                NominalRange = 50,
            });
            
            // Add 5 Beam SentinelV100 types
            Adcps.Add(new Adcp
            {
                Id = Adcp.SystemId.SentinelV100_5Beam,
                Name = "Sentinel V100",
                SubName = "5 Beams",
                Frequency = 300,
                ExactFrequency = 307.2,
                MaximumBtRange = 200,
                BtSampleSize = 0.00226,
                BeamCount = 5,
                BeamAngle = 25,
                ImageName = "V100_5_pop",
                CellSize = new Limits { Min = 1, Max = 6, Default = 4 },
                Blank = new Limits { Min = 0, Max = 100, Default = 1.6 },
                Range = new Limits { Min = 3, Max = 200, Default = 100 },
                ProfileRangeCoefficient = 21.6,
                ProfileRangeExponent = -0.612,
                ProfileRangeBinCoefficient = 0.813,
                ProfileRangeBinExponent = 0.155,
                BtRangeCoefficient = 29.83,
                BtRangeExponent = -0.796,
                NominalTransmitPower = 25,
                NominalRange = 100,
            });
            
            // Add 4 Beam SentinelV20 types
            Adcps.Add(new Adcp
            {
                Id = Adcp.SystemId.SentinelV20_4Beam,
                Name = "Sentinel V20",
                SubName = "4 Beams",
                Frequency = 1000,
                ExactFrequency = 983,
                MaximumBtRange = 45,
                BtSampleSize = 0.0006781,
                BeamCount = 4,
                BeamAngle = 25,
                ImageName = "V20_4_pop",
                CellSize = new Limits { Min = 0.25, Max = 2.4, Default = 1 },
                Blank = new Limits { Min = 0, Max = 20, Default = 0.4 },
                Range = new Limits { Min = 1, Max = 50, Default = 20 },
                ProfileRangeCoefficient = 13.04,
                ProfileRangeExponent = -0.564,
                ProfileRangeBinCoefficient = 1.0,
                ProfileRangeBinExponent = 0.155,
                BtRangeCoefficient = 21.68,
                BtRangeExponent = -0.744,
                NominalTransmitPower = 8,
                NominalRange = 20,
            });
            
            // Add 4 Beam SentinelV50 types
            Adcps.Add(new Adcp
            {
                Id = Adcp.SystemId.SentinelV50_4Beam,
                Name = "Sentinel V50",
                SubName = "4 Beams",
                Frequency = 500,
                ExactFrequency = 491.5,
                MaximumBtRange = 125,
                BtSampleSize = 0.001356,
                BeamCount = 4,
                BeamAngle = 25,
                ImageName = "V50_4_pop",
                CellSize = new Limits { Min = 0.5, Max = 4.8, Default = 2 },
                Blank = new Limits { Min = 0, Max = 50, Default = 1 },
                Range = new Limits { Min = 2, Max = 150, Default = 50 },
                ProfileRangeCoefficient = 16.5,
                ProfileRangeExponent = -0.578,
                ProfileRangeBinCoefficient = 0.884,
                ProfileRangeBinExponent = 0.182,
                BtRangeCoefficient = 25.31,
                BtRangeExponent = -0.778,
                NominalTransmitPower = 12,
                NominalRange = 50,
            });

            // Add 4 Beam SentinelV100 types
            Adcps.Add(new Adcp
            {
                Id = Adcp.SystemId.SentinelV100_4Beam,
                Name = "Sentinel V100",
                SubName = "4 Beams",
                Frequency = 300,
                ExactFrequency = 307.2,
                MaximumBtRange = 200,
                BtSampleSize = 0.00226,
                BeamCount = 4,
                BeamAngle = 25,
                ImageName = "V100_4_pop",
                CellSize = new Limits { Min = 1, Max = 6, Default = 4 },
                Blank = new Limits { Min = 0, Max = 100, Default = 1.6 },
                Range = new Limits { Min = 3, Max = 200, Default = 100 },
                ProfileRangeCoefficient = 21.6,
                ProfileRangeExponent = -0.612,
                ProfileRangeBinCoefficient = 0.813,
                ProfileRangeBinExponent = 0.155,
                BtRangeCoefficient = 29.83,
                BtRangeExponent = -0.796,
                NominalTransmitPower = 25,
                NominalRange = 100,
            });
        }

        /// <summary>
        /// Create the ChannelMaster ADCP range for ADCP Types.
        /// </summary>
        public void CreateChannelMasterTypes()
        {
            // Add 1200kHz ChannelMaster types
            Adcps.Add(new Adcp
            {
                Id = Adcp.SystemId.ChannelMaster_1200,
                Name = "ChannelMaster",
                SubName = "1200 kHz",
                Frequency = 1200,
                ExactFrequency = 1228.8,
                MaximumBtRange = 0,
                BeamCount = 3,
                BeamAngle = 20,
                ImageName = "ChannelMaster1200",
                CellSize = new Limits { Min = 0.2, Max = 2.0, Default = 1.0 },
                Blank = new Limits { Min = 0.05, Max = 20.0, Default = 0.5 },
                Range = new Limits { Min = 1, Max = 30.0, Default = 20.0 },
                ProfileRangeCoefficient = 0,
                ProfileRangeExponent = 0,
                ProfileRangeBinCoefficient = 0,
                ProfileRangeBinExponent = 0,
                BtRangeCoefficient = 0,
                BtRangeExponent = 0,
                NominalTransmitPower = 0,
                NominalRange = 20,
                DefaultPingInterval = 0.6 
            });

            // Add 600kHz ChannelMaster types
            Adcps.Add(new Adcp
            {
                Id = Adcp.SystemId.ChannelMaster_600,
                Name = "ChannelMaster",
                SubName = "600 kHz",
                Frequency = 600,
                ExactFrequency = 614.4,
                MaximumBtRange = 0,
                BeamCount = 3,
                BeamAngle = 20,
                ImageName = "ChannelMaster600",
                CellSize = new Limits { Min = 0.5, Max = 4.0, Default = 2.0 },
                Blank = new Limits { Min = 0.05, Max = 50.0, Default = 1.0 },
                Range = new Limits { Min = 2, Max = 90.0, Default = 50.0 },
                ProfileRangeCoefficient = 0,
                ProfileRangeExponent = 0,
                ProfileRangeBinCoefficient = 0,
                ProfileRangeBinExponent = 0,
                BtRangeCoefficient = 0,
                BtRangeExponent = 0,
                NominalTransmitPower = 0,
                NominalRange = 90,
                DefaultPingInterval = 0.8 
            });

            // Add 300kHz ChannelMaster types
            Adcps.Add(new Adcp
            {
                Id = Adcp.SystemId.ChannelMaster_300,
                Name = "ChannelMaster",
                SubName = "300 kHz",
                Frequency = 300,
                ExactFrequency = 307.2,
                MaximumBtRange = 0,
                BeamCount = 3,
                BeamAngle = 20,
                ImageName = "ChannelMaster300",
                CellSize = new Limits { Min = 1, Max = 8.0, Default = 4.0 },
                Blank = new Limits { Min = 0.1, Max = 90.0, Default = 2.0 },
                Range = new Limits { Min = 3, Max = 300.0, Default = 150 },
                ProfileRangeCoefficient = 0,
                ProfileRangeExponent = 0,
                ProfileRangeBinCoefficient = 0,
                ProfileRangeBinExponent = 0,
                BtRangeCoefficient = 0,
                BtRangeExponent = 0,
                NominalTransmitPower = 0,
                NominalRange = 20,
                DefaultPingInterval = 1.0 
            });
        }

        /// <summary>
        /// Create the ADCP subtypes for Pinnacle ADCP Types.
        /// </summary>
        public void CreatePinnacleTypes()
        {
            // Pinnacle DR and SC share every number and differ only in Id, Name and ImageName.
            // They are the only entries that set CellSizeNB, AdcpDepth, PingInterval,
            // PingInterval2 and the NB_Rig and NB_Ship coefficient sets. Frequency and
            // ExactFrequency are both 44, the value GetAdcpByFrequency tests for. SubName is a
            // single space rather than empty.
            Adcps.Add(new Adcp
            {
                Id = Adcp.SystemId.Pinnacle_DR,
                Name = "Pinnacle DR",
                SubName = " ",
                Frequency = 44,
                ExactFrequency = 44,
                MaximumBtRange = 1000,
                BtSampleSize = 0.0006781,
                BeamCount = 4,
                BeamAngle = 20,
                ImageName = "Pinnacle_DR",
                CellSize = new Limits { Min = 4, Max = 64, Default = 32 },
                CellSizeNB = new Limits { Min = 8, Max = 64, Default = 32 },
                Blank = new Limits { Min = 0, Max = 100, Default = 16 },
                Range = new Limits { Min = 1, Max = 6000, Default = 400 },
                AmbVelocity = new Limits { Min = 0.2, Max = 7.0, Default = 3.9 },
                AdcpDepth = new Limits { Min = 0, Max = 2000, Default = 20 },
                PingInterval = new Limits { Min = 0, Max = 1800.0, Default = 1.0 },
                PingInterval2 = new Limits { Min = 0, Max = 1800.0, Default = 1.0 },
                

                ProfileRangeCoefficient = 48.779,
                ProfileRangeExponent = -0.5519,
                ProfileRangeBinCoefficient = 0.4741,
                ProfileRangeBinExponent = 0.2145,

                ProfileRangeCoefficientNB_Rig = 43.3497,
                ProfileRangeExponentNB_Rig = -0.7335,
                ProfileRangeBinCoefficientNB_Rig = 0.6220,
                ProfileRangeBinExponentNB_Rig = 0.1361,

                ProfileRangeCoefficientNB_Ship = 43.4365,
                ProfileRangeExponentNB_Ship = -0.7142,
                ProfileRangeBinCoefficientNB_Ship = 0.6007,
                ProfileRangeBinExponentNB_Ship = 0.1461,

                BtRangeCoefficient = 45.9337,
                BtRangeExponent = -0.8096,

                NominalTransmitPower = 8,
                NominalRange = 100
            });

            // This is the entry GetAdcpByFrequency returns for frequency 44 whenever four or more
            // beams are given.
            Adcps.Add(new Adcp
            {
                Id = Adcp.SystemId.Pinnacle_SC,
                Name = "Pinnacle SC",
                SubName = " ",
                Frequency = 44,
                ExactFrequency = 44,
                MaximumBtRange = 1000,
                BtSampleSize = 0.0006781,
                BeamCount = 4,
                BeamAngle = 20,
                ImageName = "Pinnacle_SC",
                CellSize = new Limits { Min = 4, Max = 64, Default = 32 },
                CellSizeNB = new Limits { Min = 8, Max = 64, Default = 32 },
                Blank = new Limits { Min = 0, Max = 100, Default = 16 },
                Range = new Limits { Min = 1, Max = 6000, Default = 400 },
                AmbVelocity = new Limits { Min = 0.2, Max = 7.0, Default = 3.9 },
                AdcpDepth = new Limits { Min = 0, Max = 2000, Default = 20 },
                PingInterval = new Limits { Min = 0, Max = 1800.0, Default = 1.0 },
                PingInterval2 = new Limits { Min = 0, Max = 1800.0, Default = 1.0 },
                

                ProfileRangeCoefficient = 48.779,
                ProfileRangeExponent = -0.5519,
                ProfileRangeBinCoefficient = 0.4741,
                ProfileRangeBinExponent = 0.2145,

                ProfileRangeCoefficientNB_Rig = 43.3497,
                ProfileRangeExponentNB_Rig = -0.7335,
                ProfileRangeBinCoefficientNB_Rig = 0.6220,
                ProfileRangeBinExponentNB_Rig = 0.1361,

                ProfileRangeCoefficientNB_Ship = 43.4365,
                ProfileRangeExponentNB_Ship = -0.7142,
                ProfileRangeBinCoefficientNB_Ship = 0.6007,
                ProfileRangeBinExponentNB_Ship = 0.1461,

                BtRangeCoefficient = 45.9337,
                BtRangeExponent = -0.8096,

                NominalTransmitPower = 8,
                NominalRange = 100
            });
        }

        /// <summary>
        /// Create the Workhorse ADCP subtypes for Workhorse ADCP Types.
        /// </summary>
        public void CreateWorkhorseTypes()
        {
            // Workhorse entries put the frequency in Name and leave SubName empty. All their range
            // coefficients and NominalTransmitPower are zero, BtSampleSize is not set, and the
            // AmbVelocity default is 1.75 against 3.9 for Pinnacle.
            Adcps.Add(new Adcp
            {
                Id = Adcp.SystemId.Workhorse_1200,
                Name = "Workhorse 1200 kHz",
                SubName = "",
                Frequency = 1200,
                ExactFrequency = 1228.8,
                MaximumBtRange = 50,
                BeamCount = 4,
                BeamAngle = 20,
                ImageName = "Workhorse1200",
                CellSize = new Limits { Min = 0.05, Max = 4.0, Default = 1.0 },
                Blank = new Limits { Min = 0.05, Max = 20.0, Default = 0.44 },
                Range = new Limits { Min = 1, Max = 30.0, Default = 20.0 },
                AmbVelocity = new Limits { Min = 0.2, Max = 7.0, Default = 1.75 },

                ProfileRangeCoefficient = 0,
                ProfileRangeExponent = 0,
                ProfileRangeBinCoefficient = 0,
                ProfileRangeBinExponent = 0,
                BtRangeCoefficient = 0,
                BtRangeExponent = 0,
                NominalTransmitPower = 0,
                NominalRange = 30,
                DefaultPingInterval = 0.5
            });

            // Limits at 600 kHz roughly double those at 1200 kHz: cell size max 8.0 against 4.0,
            // blank default 0.88 against 0.44, and MaximumBtRange 120 against 50.
            Adcps.Add(new Adcp
            {
                Id = Adcp.SystemId.Workhorse_600,
                Name = "Workhorse 600 kHz",
                SubName = "",
                Frequency = 600,
                ExactFrequency = 614.4,
                MaximumBtRange = 120,
                BeamCount = 4,
                BeamAngle = 20,
                ImageName = "Workhorse600",
                CellSize = new Limits { Min = 0.1, Max = 8.0, Default = 2.0 },
                Blank = new Limits { Min = 0.05, Max = 50.0, Default = 0.88 },
                Range = new Limits { Min = 2, Max = 100.0, Default = 50.0 },
                AmbVelocity = new Limits { Min = 0.2, Max = 7.0, Default = 1.75 },

                ProfileRangeCoefficient = 0,
                ProfileRangeExponent = 0,
                ProfileRangeBinCoefficient = 0,
                ProfileRangeBinExponent = 0,
                BtRangeCoefficient = 0,
                BtRangeExponent = 0,
                NominalTransmitPower = 0,
                NominalRange = 100,
                DefaultPingInterval = 0.6
            });

            // Doubling again at 300 kHz: blank default 1.76, cell size max 16.0 and range max 300.
            // DefaultPingInterval jumps to 2.0 from 0.6.
            Adcps.Add(new Adcp
            {
                Id = Adcp.SystemId.Workhorse_300,
                Name = "Workhorse 300 kHz",
                SubName = "",
                Frequency = 300,
                ExactFrequency = 307.2,
                MaximumBtRange = 220,
                BeamCount = 4,
                BeamAngle = 20,
                ImageName = "Workhorse300",
                CellSize = new Limits { Min = 0.2, Max = 16.0, Default = 4.0 },
                Blank = new Limits { Min = 0.1, Max = 90.0, Default = 1.76 },
                Range = new Limits { Min = 3, Max = 300.0, Default = 150 },
                AmbVelocity = new Limits { Min = 0.2, Max = 7.0, Default = 1.75 },

                ProfileRangeCoefficient = 0,
                ProfileRangeExponent = 0,
                ProfileRangeBinCoefficient = 0,
                ProfileRangeBinExponent = 0,
                BtRangeCoefficient = 0,
                BtRangeExponent = 0,
                NominalTransmitPower = 0,
                NominalRange = 200,
                DefaultPingInterval = 2.0
            });
        }

        /// <summary>
        /// Create the Coastal Profile ADCP subtypes for Coastal Profile ADCP Types.
        /// </summary>
        public void CreateCoastalProfileTypes()
        {
            #region CP 1200khz
            // Add 1200kHz Coastal Profile types
            Adcps.Add(new Adcp
            {
                Id = Adcp.SystemId.CoastalProfile_1200,
                Name = "Workhorse Proteus",
                SubName = "1200 kHz",
                Frequency = 1200,
                ExactFrequency = 1228.8,
                MaximumBtRange = 50,
                BeamCount = 4,
                BeamAngle = 20,
                ImageName = "adcp1",
                CellSize = new Limits { Min = 0.05, Max = 4.0, Default = 1.0 },
                Blank = new Limits { Min = 0.05, Max = 20.0, Default = 0.44 },
                Range = new Limits { Min = 1, Max = 30.0, Default = 20.0 },
                AmbVelocity = new Limits { Min = 0.2, Max = 7.0, Default = 1.75 },

                ProfileRangeCoefficient = 13.04,
                ProfileRangeExponent = -0.564,
                ProfileRangeBinCoefficient = 1.0,
                ProfileRangeBinExponent = 0.155,
                BtRangeCoefficient = 21.68,
                BtRangeExponent = -0.744,
                NominalTransmitPower = 8,
                NominalRange = 20,
                DefaultPingInterval = 0.5
            });
            #endregion

            #region CP 600khz
            // Add 600kHz Coastal Profile types
            Adcps.Add(new Adcp
            {
                Id = Adcp.SystemId.CoastalProfile_600,
                Name = "Workhorse Proteus",
                SubName = "600 kHz",
                Frequency = 600,
                ExactFrequency = 614.4,
                MaximumBtRange = 120,
                BeamCount = 4,
                BeamAngle = 20,
                ImageName = "adcp1",
                CellSize = new Limits { Min = 0.1, Max = 8.0, Default = 2.0 },
                Blank = new Limits { Min = 0.05, Max = 50.0, Default = 0.88 },
                Range = new Limits { Min = 2, Max = 100.0, Default = 50.0 },
                AmbVelocity = new Limits { Min = 0.2, Max = 7.0, Default = 1.75 },

                ProfileRangeCoefficient = 16.5,
                ProfileRangeExponent = -0.578,
                ProfileRangeBinCoefficient = 0.884,
                ProfileRangeBinExponent = 0.182,
                BtRangeCoefficient = 25.31,
                BtRangeExponent = -0.778,
                NominalTransmitPower = 12,
                NominalRange = 50,
                DefaultPingInterval = 0.6
            });
            #endregion

            #region CP 300khz
            // Add 300kHz Coastal Profile types
            Adcps.Add(new Adcp
            {
                Id = Adcp.SystemId.CoastalProfile_300,
                Name = "Workhorse Proteus",
                SubName = "300 kHz",
                Frequency = 300,
                ExactFrequency = 307.2,
                MaximumBtRange = 220,
                BeamCount = 4,
                BeamAngle = 20,
                ImageName = "adcp1",
                CellSize = new Limits { Min = 0.2, Max = 16.0, Default = 4.0 },
                Blank = new Limits { Min = 0.1, Max = 90.0, Default = 1.76 },
                Range = new Limits { Min = 3, Max = 300.0, Default = 150 },
                AmbVelocity = new Limits { Min = 0.2, Max = 7.0, Default = 1.75 },

                ProfileRangeCoefficient = 21.6,
                ProfileRangeExponent = -0.612,
                ProfileRangeBinCoefficient = 0.813,
                ProfileRangeBinExponent = 0.155,
                BtRangeCoefficient = 29.83,
                BtRangeExponent = -0.796,
                NominalTransmitPower = 25,
                NominalRange = 100
            });
            #endregion
        }

        /// <summary>
        /// Craete the Unknown ADCP Type.
        /// </summary>
        public void CreateUnknownADCP()
        {
            // Appends one entry from CreateUnknownAdcpEntry. Calling this again adds a second
            // ADCP_Unknown entry, after which GetAdcpById(ADCP_Unknown) throws.
            Adcps.Add(CreateUnknownAdcpEntry());
        }

        /// <summary>
        /// Build a new Unknown ADCP entry.
        /// </summary>
        private Adcp CreateUnknownAdcpEntry()
        {
            // Limits, coefficients, transmit power and nominal range copy the 5-beam Sentinel V20
            // entry, while frequency, beam count, beam angle and bottom-track fields are zero and
            // both names are "-". A new object is built on each call, so changing the one returned
            // by GetAdcpByFrequency never alters the listed unknown entry.
            return new Adcp
            {
                Id = Adcp.SystemId.ADCP_Unknown,
                Name = "-",
                SubName = "-",
                Frequency = 00,
                ExactFrequency = 0,
                MaximumBtRange = 0,
                BtSampleSize = 0,
                BeamCount = 0,
                BeamAngle = 0,
                ImageName = "adcp1",
                CellSize = new Limits { Min = 0.25, Max = 2.4, Default = 1 },
                Blank = new Limits { Min = 0, Max = 20, Default = 0.4 },
                Range = new Limits { Min = 1, Max = 50, Default = 20 },
                ProfileRangeCoefficient = 13.04,
                ProfileRangeExponent = -0.564,
                ProfileRangeBinCoefficient = 1.0,
                ProfileRangeBinExponent = 0.155,
                BtRangeCoefficient = 21.68,
                BtRangeExponent = -0.744,
                NominalTransmitPower = 8,
                NominalRange = 20
            };
        }

        /// <summary>
        /// Gets an Application from the Apps List.
        /// </summary>
        /// <param name="appType">Application type</param>
        /// <returns>Return a ApplicationInfo.</returns>
        public ApplicationInfo GetAppById(ApplicationType appType)
        {
            // Performs the same search as GetApplicationByType, with the same null and duplicate
            // behaviour.
            return Apps.SingleOrDefault(x => x.Application == appType);
        }

        /// <summary>
        /// Create all the Application types.
        /// </summary>
        private void CreateApplicationTypes()
        {
            // 12 ensembles an hour of 60 pings each gives 720 pings an hour; 3600 / 12 = 300 per
            // ensemble slot, against 60 × 2.0 = 120 of pinging in the same PingInterval units.
            Apps.Add(new ApplicationInfo
            {
                Application = ApplicationType.CurrentsUp,
                Display = AdcpApplicationDisplay.Display_Up_Mounted, // Mounted on sea bottom ship is anchored
                DeploymentDuration = 30,
                BatteryCount = 1,
                EnsemblesPerHour = 12,
                PingsPerEnsemble = 60,
                PingInterval = 2.0,
                CoordinateSystem = CoordinateType.Earth,
                Temperature = 10
            });

            // Same as CurrentsUp except for Display and a Temperature of 15.
            Apps.Add(new ApplicationInfo
            {
                Application = ApplicationType.CurrentsDown,
                Display = AdcpApplicationDisplay.Display_Down_Buoy, // Mounted on a moored buoy
                DeploymentDuration = 30,
                BatteryCount = 1,
                EnsemblesPerHour = 12,
                PingsPerEnsemble = 60,
                PingInterval = 2.0,
                CoordinateSystem = CoordinateType.Earth,
                Temperature = 15
            });

            // Waves uses one ping per ensemble, and 3600 / 7200 = 0.5 equals its PingInterval. It
            // uses beam coordinates and the shortest duration among the non-moving presets, 15.
            Apps.Add(new ApplicationInfo
            {
                Application = ApplicationType.Waves,
                Display = AdcpApplicationDisplay.Display_Up_Mounted, // Mounted on sea bottom ship is anchored
                DeploymentDuration = 15,
                BatteryCount = 1,
                EnsemblesPerHour = 7200,
                PingsPerEnsemble = 1,
                PingInterval = 0.5,
                CoordinateSystem = CoordinateType.Beam,
                Temperature = 10
            });

            // 3600 / 1800 = 2.0 matches PingInterval. Like every moving and LADCP preset, it has
            // BatteryCount 0 and DeploymentDuration 1.
            Apps.Add(new ApplicationInfo
            {
                Application = ApplicationType.MovingVmdas,
                Display = AdcpApplicationDisplay.Display_Down_Vessel, // Mounted on vessel with VmDas software
                DeploymentDuration = 1,
                BatteryCount = 0,
                EnsemblesPerHour = 1800,
                PingsPerEnsemble = 1,
                PingInterval = 2.0,
                CoordinateSystem = CoordinateType.Beam,
                Temperature = 15
            });

            // 3600 / 1200 = 3.0 matches PingInterval; unlike MovingVmdas it uses Earth
            // coordinates.
            Apps.Add(new ApplicationInfo
            {
                Application = ApplicationType.MovingShip,
                Display = AdcpApplicationDisplay.Display_Down_Vessel, // Mounted on vessel
                DeploymentDuration = 1,
                BatteryCount = 0,
                EnsemblesPerHour = 1200,
                PingsPerEnsemble = 1,
                PingInterval = 3.0,
                CoordinateSystem = CoordinateType.Earth,
                Temperature = 15
            });

            // 3600 / 3600 = 1.0 matches PingInterval. It reuses the moored-buoy display of
            // CurrentsDown.
            Apps.Add(new ApplicationInfo
            {
                Application = ApplicationType.LADCP,
                Display = AdcpApplicationDisplay.Display_Down_Buoy,
                DeploymentDuration = 1,
                BatteryCount = 0,
                EnsemblesPerHour = 3600,
                PingsPerEnsemble = 1,
                PingInterval = 1.0,
                CoordinateSystem = CoordinateType.Earth,
                Temperature = 10
            });
        }

        /// <summary>
        /// Create all the Ping Rates.
        /// </summary>
        private void CreatePingRates()
        {
            // Interval is the reciprocal of the rate in Name, and MatchingTp is Interval cut to
            // two decimals rather than rounded: 0.333 becomes 0.33, 0.166 becomes 0.16 and 0.125
            // becomes 0.12. The leading space gives single-digit names the same width as two-digit
            // ones.
            PingRates.Add(new PingRate { Name = " 1 Hz", Interval = 1, MatchingTp = 1 });
            PingRates.Add(new PingRate { Name = " 2 Hz", Interval = 0.5, MatchingTp = 0.5 });
            // A MatchingTp of 0.33 finds this entry, but 0.333, its own Interval, does not.
            PingRates.Add(new PingRate { Name = " 3 Hz", Interval = 0.333, MatchingTp = 0.33 });
            PingRates.Add(new PingRate { Name = " 4 Hz", Interval = 0.25, MatchingTp = 0.25 });
            PingRates.Add(new PingRate { Name = " 5 Hz", Interval = 0.2, MatchingTp = 0.2 });
            PingRates.Add(new PingRate { Name = " 6 Hz", Interval = 0.166, MatchingTp = 0.16 });
            PingRates.Add(new PingRate { Name = " 8 Hz", Interval = 0.125, MatchingTp = 0.12 });
            PingRates.Add(new PingRate { Name = "10 Hz", Interval = 0.100, MatchingTp = 0.1 });
            PingRates.Add(new PingRate { Name = "12 Hz", Interval = 0.083, MatchingTp = 0.08 });
            PingRates.Add(new PingRate { Name = "16 Hz", Interval = 0.062, MatchingTp = 0.06 });
            // Zero in both fields marks this entry, so GetPingRateByMatchingTp(0) returns it.
            PingRates.Add(new PingRate { Name = "As fast as possible", Interval = 0, MatchingTp = 0 });
        }

        /// <summary>
        /// Return a PingRate using the ping rate.
        /// </summary>
        /// <param name="tp">Ping Rate value</param>
        /// <returns>PingRate object or NULL.</returns>
        public PingRate GetPingRateByMatchingTp(double tp)
        {
            // Uses exact double equality: 0.25 finds "4 Hz", but 0.333 or 1.0 / 3 returns null. No
            // two entries share a MatchingTp, so with the built list this never throws.
            return PingRates.SingleOrDefault(x => x.MatchingTp == tp);
        }

        /// <summary>
        /// Create the coordinate systems.
        /// </summary>
        private void CreateCoordinateSystems()
        {
            // Create the coordinate types
            CoordinateSystems.Add(new EnumListItem { Name = CommonStrings.BeamCoordinate, Value = (int)CoordinateType.Beam });
            // Values are cast from CoordinateType, so they follow the enum instead of the list
            // position.
            CoordinateSystems.Add(new EnumListItem { Name = CommonStrings.InstrumentCoordinate, Value = (int)CoordinateType.Instrument });
            CoordinateSystems.Add(new EnumListItem { Name = CommonStrings.ShipCoordinate, Value = (int)CoordinateType.Ship });
            CoordinateSystems.Add(new EnumListItem { Name = CommonStrings.EarthCoordinate, Value = (int)CoordinateType.Earth });
        }

        /// <summary>
        /// Returns a coordinate system name.
        /// </summary>
        /// <param name="coordinateType">Type of coordinate system.</param>
        /// <returns>Name of coordinate system.</returns>
        public string GetCoordinateString(CoordinateType coordinateType)
        {
            // After Cleanup this returns an empty string instead of throwing.
            if (CoordinateSystems == null)
                return string.Empty;

            // Single throws InvalidOperationException when the value is not one of the four added,
            // for example an integer cast to CoordinateType outside those members.
            var c = CoordinateSystems.Single(x => x.Value == (int)coordinateType);

            return c.Name;
        }

        /// <summary>
        /// Create the Velocity references.
        /// </summary>
        private void CreateVelocityReferences()
        {
            // Create the velocity reference types
            VelocityReferences.Add(new EnumListItem { Name = CommonStrings.InstrumentReference, Value = 0 });
            // Instrument reference is 0 and Bottom Track is 1.
            VelocityReferences.Add(new EnumListItem { Name = "Bottom Track", Value = 1 });
        }

        /// <summary>
        /// Create a list range to boundary source items.
        /// </summary>
        private void CreateRangeToBoundarySources()
        {
            // Create a list of range to boundary sources.
            RangeToBoundarySources.Add(new EnumListItem { Name = CommonStrings.RangeSourceNone, Value = 0});
            // Values 0 to 3 follow list order, with None at 0.
            RangeToBoundarySources.Add(new EnumListItem { Name = CommonStrings.RangeSourcePressure, Value = 1 });
            RangeToBoundarySources.Add(new EnumListItem { Name = CommonStrings.RangeSourceIntensity, Value = 2 });
            RangeToBoundarySources.Add(new EnumListItem { Name = CommonStrings.BottomTrack, Value = 3 });
        }

        /// <summary>
        /// Create the Bandwidth items.
        /// </summary>
        private void CreateBandwidths()
        {
            // Create the broadband/narrowband items.
            Bandwidths.Add(new EnumListItem { Name = CommonStrings.Broadband, Value = 0 });
            // Broadband is 0 and Narrowband is 1.
            Bandwidths.Add(new EnumListItem { Name = CommonStrings.Narrowband, Value = 1 });
        }

        /// <summary>
        /// Create the Communication items.
        /// </summary>
        private void CreateCommunications()
        {
            // Create the communication items.
            Communications.Add(new EnumListItem { Name = CommonStrings.Serial, Value = 0 });
            // Serial is 0 and Ethernet is 1.
            Communications.Add(new EnumListItem { Name = CommonStrings.Ethernet, Value = 1 });
        }

        /// <summary>
        /// Create the Orientation items.
        /// </summary>
        private void CreateOrientations()
        {
            // Create the orientation items.
            Orientations.Add(new EnumListItem { Name = CommonStrings.Down, Value = 0 });
            // Down is 0 and Up is 1, so Down comes first in the list.
            Orientations.Add(new EnumListItem { Name = CommonStrings.Up, Value = 1 });
        }

        /// <summary>
        /// Create the Output Format items.
        /// </summary>
        private void CreateOutputFormats()
        {
            // Create the ADCP output formats.
            OutputFormats.Add(new EnumListItem { Name = CommonStrings.OutputFormatPD0, Value = 0 });
            // Values 0 to 2 follow list order: PD0, CSV, then NetCDF.
            OutputFormats.Add(new EnumListItem { Name = CommonStrings.OutputFormatCSV, Value = 1 });
            OutputFormats.Add(new EnumListItem { Name = CommonStrings.OutputFormatNetCDF, Value = 2 });
        }

        /// <summary>
        /// Create the Input Trigger items.
        /// </summary>
        private void CreateInputTriggers()
        {
            // Create input triggers.
            InputTriggers.Add(new EnumListItem { Name = CommonStrings.Off, Value = 0 });
            InputTriggers.Add(new EnumListItem { Name = CommonStrings.RisingEdge, Value = 1 });
            // LevelHigh has Value 5 but sits at index 2, so code that maps a selection must use
            // Value rather than position.
            InputTriggers.Add(new EnumListItem { Name = CommonStrings.LevelHigh, Value = 5 });
        }

        /// <summary>
        /// Create the Output Trigger items.
        /// </summary>
        private void CreateOutputTriggers()
        {
            // Create the output triggers.
            OutputTriggers.Add(new EnumListItem { Name = CommonStrings.Off, Value = 0 });
            // Values 0 to 2 follow list order.
            OutputTriggers.Add(new EnumListItem { Name = CommonStrings.DurationTransmitReceive, Value = 1 });
            // The transmit-only duration is 2, after the transmit-and-receive duration.
            OutputTriggers.Add(new EnumListItem { Name = CommonStrings.DurationTransmit, Value = 2 });
        } 
    }
}
