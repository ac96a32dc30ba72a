using System;

namespace BELTAVEL.Data
{
    public class EnsembleProcessingParams
    {
        private const double VEL_THRESHOLD_OFF = 9.0;
        private const int FISH_THRESHOLD_OFF = 255;

        /// <summary>
        /// Initializes a new instance of the EnsembleProcessingParams class.
        /// </summary>
        public EnsembleProcessingParams()
        {
            TransformData = false;

            TransducerDepth = 0.0;

            BTErrorVelocity = VEL_THRESHOLD_OFF;
            WTErrorVelocity = VEL_THRESHOLD_OFF;
            BTUpVelocity = VEL_THRESHOLD_OFF;
            WTUpVelocity = VEL_THRESHOLD_OFF;
            FishIntensityThreshold = FISH_THRESHOLD_OFF;
            MarkBadBelowBottom = false;
            MarkBadBelowSidelobe = false;

            BT3BeamSolution = true;
            WT3BeamSolution = true;

            ScreenDepth = false;
            UseWeightedMeanDepth = false;
            ScreenDepthUsingSpeed = false;

            SpeedOfSoundMethod = SpeedOfSoundMethod.UseAdcpValue;

            Reference = ReferenceType.Adcp;

            ManualDepth = -1;
            GoodEnsInCell = 1;

            WaterDepthSource = WaterDepthSource.BottomTrack;

            RemapCells = false;
            FirstMeanVelCell = 1;
            LastMeanVelCel = FISH_THRESHOLD_OFF;

            TransducerElevation = 0;
        }
        /// <summary>
        /// Transform bin mapping data or not.
        /// </summary>
        public Boolean TransformData { get; set; }

        /// <summary>
        /// Transducer depth set by user in meters.
        /// </summary>
        public Double TransducerDepth { get; set; }
        public Double TransducerElevation { get; set; }

        public Double Beam3Mislignment { get; set; }
        public Double ManualDepth { get; set; }
        /// <summary>
        /// Velocity threshold used to screen out data 
        ///(m/s range: 0.000-9.000 with 0.001 res).
        /// </summary>
        public Double BTErrorVelocity { get; set; }

        public Double WTErrorVelocity { get; set; }

        /// <summary>
        /// Velocity threshold used to screen out data
        /// (m/s range: 0.000-9.000 with 0.001 res).
        /// </summary>
        public Double BTUpVelocity { get; set; }
        public Double WTUpVelocity { get; set; }

        /// <summary>
        /// Intensity threshold used to screen out data 
        /// (Counts 0-255. Default 255=disable).
        /// </summary>
        public Int32 FishIntensityThreshold
        {
            get;
            set;
        }


        /// <summary>
        /// Mark bad all beams below the bottom (if bottom track is enabled)
        /// </summary>
        public Boolean MarkBadBelowBottom { get; set; }

        /// <summary>
        /// Mark bad all beams below the sidelobe
        /// </summary>
        public Boolean MarkBadBelowSidelobe { get; set; }
        
        public bool BT3BeamSolution
        {
            get;
            set;
        }

        public bool WT3BeamSolution
        {
            get;
            set;
        }

        /// <summary>
        /// Screen depth or not
        /// </summary>
        public Boolean ScreenDepth
        {
            get;
            set;
        }

        /// <summary>
        /// Use weighted mean depth or not
        /// </summary>
        public Boolean UseWeightedMeanDepth
        {
            get;
            set;
        }
        public Boolean ScreenDepthUsingSpeed
        {
            get;
            set;
        }

        public SpeedOfSoundMethod SpeedOfSoundMethod
        {
            get;
            set;
        }

        public ReferenceType Reference
        {
            get; set;
        }

        public Double FixedSpeedOfSound
        {
            get; set;
        }

        public Double NewSalinity
        {
            get; set;
        }

        public Double GoodEnsInCell
        {
            get; set;
        }

        public WaterDepthSource WaterDepthSource
        {
            get; set;
        }
        public Boolean RemapCells
        {
            get;
            set;
        }
        public Int32 FirstMeanVelCell
        {
            get;
            set;
        }
        public Int32 LastMeanVelCel
        {
            get;
            set;
        }
    }
}
