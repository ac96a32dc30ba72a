/*
 * Tests of the data library: a PD0 ensemble built byte by byte, decoded and processed as a data
 * session does; the days a recorded file spans, as the file browser reads them; settings put within
 * and outside their limits; the beam to earth transformation; the system model of a Workhorse
 * deployment; and the PD0 converters and burst checks.
 */
using System;
using System.IO;
using BELTAVEL.Controls.Custom;
using BELTAVEL.Data;
using BELTAVEL.Data.DataTypes;
using BELTAVEL.Data.PDDriver;
using Xunit;

namespace GalviTix.Tests.Data
{
    /// <summary>
    /// Builds PD0 ensembles in memory with BuildPd0 and passes them to the decoder, the processing
    /// and averaging classes and the file analyzer. The deployment tests each start from a new
    /// Options and a Workhorse 600 deployment.
    /// </summary>
    public class DataTests
    {
        /// <summary>
        /// The number of depth cells in each built ensemble. It sizes the velocity block and the
        /// velocity arrays, and the decoder must report it back.
        /// </summary>
        private const int CELLS = 3;

        /// <summary>
        /// A Workhorse 600 kHz PD0 ensemble: 20 degree convex 4-beam head looking down, beam
        /// coordinates, fixed and variable leader and velocity (mm/s, cell by beam).
        /// </summary>
        private static byte[] BuildPd0(ushort ensembleNumber, short[,] velocity, int coordinates = 0, double heading = 0)
        {
            // Leader values are written with BitConverter, which uses the machine's byte order;
            // the PD0 layout built here assumes little-endian.
            var fixedLeader = new byte[59];
            fixedLeader[2] = 16;                 // Workhorse firmware 16.30
            fixedLeader[3] = 30;
            fixedLeader[4] = 0x4B;               // 600 kHz, convex, down
            fixedLeader[5] = 0x41;               // 20 degree beams, 4-beam Janus
            // Byte 8 holds the beam count and byte 9 the cell count; the decoder test reads them
            // back as 4 and CELLS.
            fixedLeader[8] = 4;
            fixedLeader[9] = CELLS;
            BitConverter.GetBytes((ushort)1).CopyTo(fixedLeader, 10);
            BitConverter.GetBytes((ushort)100).CopyTo(fixedLeader, 12);
            BitConverter.GetBytes((ushort)176).CopyTo(fixedLeader, 14);
            // The coordinate choice goes into bits 3 and 4 of byte 25. For example, coordinates 1
            // gives 8, which the converter test reads back as CoordinateType.Instrument.
            fixedLeader[25] = (byte)(coordinates << 3);
            BitConverter.GetBytes((ushort)276).CopyTo(fixedLeader, 32);
            fixedLeader[58] = 20;

            // The variable leader starts with its ID bytes 0x80 0x00, then the ensemble number at
            // byte 2.
            var variableLeader = new byte[65];
            variableLeader[0] = 0x80;
            BitConverter.GetBytes(ensembleNumber).CopyTo(variableLeader, 2);
            // Clock fields start at byte 4, and the ensemble number is used as the seconds value.
            // Consecutive ensembles are therefore one second apart: ensembles 1 to 5 span 4
            // seconds.
            new byte[] { 24, 5, 6, 12, 0, (byte)ensembleNumber, 0 }.CopyTo(variableLeader, 4);
            BitConverter.GetBytes((ushort)1500).CopyTo(variableLeader, 14);
            BitConverter.GetBytes((ushort)100).CopyTo(variableLeader, 16);
            // Heading is stored in hundredths of a degree: a heading of 90 is written as 9000.
            BitConverter.GetBytes((ushort)(heading * 100)).CopyTo(variableLeader, 18);
            BitConverter.GetBytes((ushort)35).CopyTo(variableLeader, 24);
            BitConverter.GetBytes((short)1000).CopyTo(variableLeader, 26);

            // Two ID bytes, then CELLS cells × 4 beams × 2 bytes: 2 + 3·4·2 = 26 bytes. Byte 1 set
            // to 0x01 makes the ID 0x0100.
            var velocityData = new byte[2 + CELLS * 4 * 2];
            velocityData[1] = 0x01;
            for (int cell = 0; cell < CELLS; cell++)
                for (int beam = 0; beam < 4; beam++)
                    BitConverter.GetBytes(velocity[cell, beam]).CopyTo(velocityData, 2 + (cell * 4 + beam) * 2);

            // The header is 6 fixed bytes plus one 2-byte offset for each of the 3 data types: 12
            // bytes.
            int headerSize = 6 + 3 * 2;
            // size counts every byte before the checksum: 12 + 59 + 65 + 26 = 162. The array has 2
            // more bytes for the checksum.
            int size = headerSize + fixedLeader.Length + variableLeader.Length + velocityData.Length;
            var ensemble = new byte[size + 2];
            // The two 0x7F bytes open every ensemble.
            ensemble[0] = 0x7F;
            ensemble[1] = 0x7F;
            // The size in bytes 2 and 3 excludes the 2-byte checksum.
            BitConverter.GetBytes((ushort)size).CopyTo(ensemble, 2);
            // Byte 5 gives the number of data types that follow.
            ensemble[5] = 3;
            // The data types start at offsets 12, 12 + 59 = 71 and 71 + 65 = 136.
            BitConverter.GetBytes((ushort)headerSize).CopyTo(ensemble, 6);
            BitConverter.GetBytes((ushort)(headerSize + fixedLeader.Length)).CopyTo(ensemble, 8);
            BitConverter.GetBytes((ushort)(headerSize + fixedLeader.Length + variableLeader.Length)).CopyTo(ensemble, 10);
            fixedLeader.CopyTo(ensemble, headerSize);
            variableLeader.CopyTo(ensemble, headerSize + fixedLeader.Length);
            velocityData.CopyTo(ensemble, headerSize + fixedLeader.Length + variableLeader.Length);
            // The checksum covers the first size bytes and fills the last two.
            BitConverter.GetBytes(Checksum.GetChecksum(ensemble, size)).CopyTo(ensemble, size);
            return ensemble;
        }

        /// <summary>
        /// Every cell gets beam1 in beam 0, its negative in beam 1, and 50 mm/s in beams 2 and 3.
        /// For example, Velocity(100) gives 100, −100, 50, 50.
        /// </summary>
        private static short[,] Velocity(short beam1)
        {
            var velocity = new short[CELLS, 4];
            for (int cell = 0; cell < CELLS; cell++)
            {
                velocity[cell, 0] = beam1;
                velocity[cell, 1] = (short)(-beam1);
                velocity[cell, 2] = 50;
                velocity[cell, 3] = 50;
            }
            return velocity;
        }

        private static Deployment WorkhorseDeployment(Options options)
        {
            // The deployment's instrument is the Workhorse 600 entry taken from the given Options.
            return new Deployment { Adcp = options.GetAdcpById(Adcp.SystemId.Workhorse_600) };
        }

        [Fact]
        public void Pd0EnsemblesAreDecodedProcessedAndAveraged()
        {
            var stream = new MemoryStream();
            // Two ensembles are written back to back in one stream, with beam 1 at 100 and then
            // 300 mm/s.
            foreach (byte[] ensemble in new[] { BuildPd0(1, Velocity(100)), BuildPd0(2, Velocity(300)) })
                stream.Write(ensemble, 0, ensemble.Length);

            var decoder = new PD0Decoder(stream);
            // First must be called before Next; together they return the ensembles in stream
            // order.
            PD0Ensemble first = decoder.First();
            PD0Ensemble second = decoder.Next();

            Assert.Equal(4, first.FixedLeader.BeamCount);
            Assert.Equal(20.0, first.FixedLeader.BeamAngle);
            Assert.Equal(CELLS, first.VelocityProfile.Cells);

            // As a data session: each ensemble processed with the session's parameters and
            // transformation, then added to the running average.
            var procParams = new EnsembleProcessingParams();
            var transformation = new Transformation();
            // The average gets its own processing parameters and transformation, separate from
            // those used for each ensemble.
            var average = new AveragedPD0Ensemble(new EnsembleProcessingParams(), new Transformation());
            foreach (PD0Ensemble ensemble in new[] { first, second })
            {
                var processed = new ProcPD0Ensemble(ensemble.EnsembleDataArray(), procParams, transformation);
                // Velocities come out in m/s: 100 mm/s gives 0.1 and 300 mm/s gives 0.3, compared
                // to 6 decimal places.
                Assert.Equal(ensemble == first ? 0.1 : 0.3, processed.WaterRawVelocityRef(0, 0), 6);
                average.Add(processed);
            }
            // Average is called after every ensemble has been added and before any averaged value
            // is read.
            average.Average();

            Assert.Equal(2UL, average.Ensembles);
            // Cell 0 beam 0 averages (0.1 + 0.3) / 2 = 0.2. Cell 2 beam 3 holds 50 mm/s in both
            // ensembles, so it stays at 0.05.
            Assert.Equal(0.2, average.VelocityProfile.Profile(0, 0), 3);
            Assert.Equal(0.05, average.VelocityProfile.Profile(2, 3), 3);
        }

        [Fact]
        public void FileBrowserDaysRunFromTheFirstToTheLastEnsemble()
        {
            // A folder of its own for the file browser; the finally block deletes it even when an
            // assertion fails.
            string folder = Path.Combine(Path.GetTempPath(), "galvitix-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            try
            {
                // Five ensembles one second apart.
                using (var file = File.Create(Path.Combine(folder, "deploy.000")))
                {
                    // Ensemble numbers 1 to 5 become clock seconds 1 to 5.
                    for (ushort number = 1; number <= 5; number++)
                    {
                        byte[] ensemble = BuildPd0(number, Velocity(100));
                        file.Write(ensemble, 0, ensemble.Length);
                    }
                }

                var analyzer = new AdcpFileAnalyzer();
                // SetPath returns an empty string when it accepts the folder.
                Assert.Equal(string.Empty, analyzer.SetPath(folder));
                // Basic file information is gathered first; the ADCP details of the first file are
                // read after it.
                analyzer.GetBasicFileInfo();
                AdcpFileAnalyzer.GetAdcpFileInfo(analyzer.Files[0], new Options());

                Assert.True(analyzer.Files[0].IsAdcpFile);
                // Days × 86400 gives seconds: the last clock time minus the first is 5 − 1 = 4
                // seconds.
                Assert.Equal(4.0, analyzer.Files[0].Days * 86400, 3);
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void SettingIsStoredOnlyWithinItsLimits()
        {
            var deployment = WorkhorseDeployment(new Options());
            int changes = 0;
            // Counts the DataChange events raised while the setting is put.
            deployment.DataChange += () => changes++;

            // 30 cells are within the limits and are stored without an error.
            Assert.True(deployment.PutSettingValue(SettingId.NumberOfCells, "30"));
            Assert.Equal(30, deployment.GetSettingById(SettingId.NumberOfCells).Value);
            Assert.False(deployment.Validator.HasSettingError(SettingId.NumberOfCells));

            // 300 is refused: the stored value stays 30 and the setting is marked as in error.
            Assert.False(deployment.PutSettingValue(SettingId.NumberOfCells, "300"));
            Assert.Equal(30, deployment.GetSettingById(SettingId.NumberOfCells).Value);
            Assert.True(deployment.Validator.HasSettingError(SettingId.NumberOfCells));

            // "2.5" is also refused. The later value 40 is accepted and clears the error. The four
            // calls raise DataChange four times in all.
            Assert.False(deployment.PutSettingValue(SettingId.NumberOfCells, "2.5"));
            Assert.True(deployment.PutSettingValue(SettingId.NumberOfCells, "40"));
            Assert.False(deployment.Validator.HasSettingError(SettingId.NumberOfCells));
            Assert.Equal(4, changes);
        }

        [Fact]
        public void DependentErrorClearsOnceItsCauseIsMended()
        {
            var deployment = WorkhorseDeployment(new Options());

            // With narrowband profiling already off, turning broadband off as well marks the
            // broadband setting as in error.
            deployment.PutSettingValue(SettingId.JanusProfileNBSamplingEnabled, "0");
            deployment.PutSettingValue(SettingId.JanusProfileSamplingEnabled, "0");
            Assert.True(deployment.Validator.HasSettingError(SettingId.JanusProfileSamplingEnabled));

            // Turning broadband back on removes that error.
            deployment.PutSettingValue(SettingId.JanusProfileSamplingEnabled, "1");
            Assert.False(deployment.Validator.HasSettingError(SettingId.JanusProfileSamplingEnabled));
        }

        [Fact]
        public void BeamVelocitiesAreTransformedToEarth()
        {
            // Beams 1 and 2 give +/-sin(20) m/s: 1 m/s along the instrument's X axis. With a
            // heading of 90 degrees X points south.
            double s = Math.Sin(20.0 * Math.PI / 180.0);
            // Builds the beam-to-instrument matrix for 20 degree beams. The remaining arguments
            // are passed as they stand.
            var transformation = new Transformation();
            transformation.CreateDefaultBeamToXyz(20.0, false, 1500);
            // The first two arguments are zero and the third is the 90 degree heading that the
            // comment above describes.
            transformation.CreateTransformationMatrix(0, 0, 90);

            var earth = new double[4];
            // Beam 1 at +sin 20° and beam 2 at −sin 20° give 1 m/s along X. With the heading at
            // 90°, the result is −1 north and 0 east, up and error.
            transformation.ConvertVelocities(new[] { s, -s, 0.0, 0.0 }, earth);
            Assert.Equal(0.0, earth[(int)EarthUV.East], 6);
            Assert.Equal(-1.0, earth[(int)EarthUV.North], 6);
            Assert.Equal(0.0, earth[(int)BeamVelocity.IdxUp], 6);
            Assert.Equal(0.0, earth[(int)BeamVelocity.IdxError], 6);

            // One bad beam: the 3-beam solution gives the same velocity.
            transformation.ConvertVelocities(new[] { s, -s, 0.0, double.NaN }, earth);
            // With beam 4 bad, the 3-beam solution still gives −1 m/s north.
            Assert.Equal(-1.0, earth[(int)EarthUV.North], 6);

            // Two bad beams, or one without the 3-beam solution: bad.
            transformation.ConvertVelocities(new[] { s, double.NaN, 0.0, double.NaN }, earth);
            // With two bad beams the result is bad.
            Assert.True(double.IsNaN(earth[(int)EarthUV.North]));
            // With the 3-beam solution switched off, a single bad beam also makes the result bad.
            transformation.ThreeBeamSolution = false;
            transformation.ConvertVelocities(new[] { s, -s, 0.0, double.NaN }, earth);
            Assert.True(double.IsNaN(earth[(int)EarthUV.North]));
        }

        [Fact]
        public void SystemModelIsCalculatedForWorkhorseDeployment()
        {
            var deployment = WorkhorseDeployment(new Options());
            // Setting Deployment lets the model read the deployment's values; the end of the test
            // shows that it recalculates when the deployment changes.
            var model = new SystemModel { Deployment = deployment };

            // 20 cells of 2 m by default.
            double first = 0, last = 0, stdDev = 0, size = 0;
            model.GetModelResultValue(ModelResultId.FirstCellPosition, ref first);
            model.GetModelResultValue(ModelResultId.LastCellPosition, ref last);
            model.GetModelResultValue(ModelResultId.ProfilingStandardDeviation, ref stdDev);
            model.GetModelResultValue(ModelResultId.EnsembleSizeInBytes, ref size);
            Assert.InRange(first, 2.0, 4.0);
            // First and last cell centres are 19 cell lengths apart: 19 × 2 m = 38 m.
            Assert.Equal(38.0, last - first, 6);
            Assert.InRange(stdDev, 0.01, 0.1);
            Assert.True(size > 0);
            // The default deployment produces a warning on battery pack usage.
            Assert.Contains(model.ModelResults, r => r.Id == ModelResultId.BatteryPackUsage && r.Warning != string.Empty);

            // A change of the deployment recalculates the model.
            deployment.PutSettingValue(SettingId.NumberOfCells, "40");
            double lastAfter = 0;
            model.GetModelResultValue(ModelResultId.LastCellPosition, ref lastAfter);
            // With 40 cells the span is 39 × 2 = 78 m, which is 40 m more than before, so the last
            // cell moves by 40 m.
            Assert.Equal(last + 40.0, lastAfter, 6);
        }

        [Fact]
        public void PD0ConvertersKeepTheFileValues()
        {
            // coordinates 1 puts 8 into byte 25 of the fixed leader.
            PD0Ensemble ensemble = new PD0Ensemble(BuildPd0(1, Velocity(100), 1));
            // These values are set on the decoded leader before the converters read it.
            ensemble.FixedLeader.HeadingAlignment = 12.5;
            ensemble.FixedLeader.Bandwidth = 1;

            var deployment = WorkhorseDeployment(new Options());
            // The same ensemble is passed for all four sources.
            PD0ToDeploymentConverter.PD0ToDeployment(ensemble, ensemble, ensemble, ensemble, deployment);
            Assert.Equal((double)CoordinateType.Instrument, deployment.GetSettingById(SettingId.CoordinateSystem).Value);
            Assert.Equal(1.0, deployment.GetSettingById(SettingId.Bandwidth).Value);

            var processing = new Processing();
            PD0ToProcessingConverter.PD0ToProcessing(ensemble, ensemble, ensemble, processing);
            // The heading alignment of 12.5 becomes the default limit of the beam 3 misalignment
            // setting.
            Assert.Equal(12.5, processing.GetSettingById(SettingId.Beam3Misalignment).Limits.Default);
        }

        [Fact]
        public void PinnacleBroadbandBurstErrorIsFiledUnderBroadbandBurst()
        {
            var deployment = new Deployment { Adcp = new Options().GetAdcpById(Adcp.SystemId.Pinnacle_SC) };
            // The values are written directly to Value, so no validation runs until
            // VerifyBurstInfo. Times are in days: a 600 s interval and a 900 s burst.
            deployment.GetSettingById(SettingId.EnsembleScheduleType).Value = 1;
            deployment.GetSettingById(SettingId.JanusProfilePingCount).Value = 10;
            deployment.GetSettingById(SettingId.JanusProfilePingCountNB).Value = 0;
            deployment.GetSettingById(SettingId.NumBursts).Value = 1;
            deployment.GetSettingById(SettingId.PingSpacingType).Value = 0;
            deployment.GetSettingById(SettingId.EnsembleInterval).Value = Units.SecondsToDays(600);
            deployment.GetSettingById(SettingId.BurstDuration).Value = Units.SecondsToDays(900);

            // Burst checks run only when VerifyBurstInfo is called.
            deployment.VerifyBurstInfo();

            // The broadband ping count is 10 and the narrowband count is 0, so the error is filed
            // under BurstDuration, not BurstDurationNB.
            Assert.True(deployment.Validator.HasSettingError(SettingId.BurstDuration));
            Assert.False(deployment.Validator.HasSettingError(SettingId.BurstDurationNB));
        }

        [Fact]
        public void WavesBurstsWithNoTimeBetweenThemAreAnError()
        {
            var options = new Options();
            var deployment = WorkhorseDeployment(options);
            // A waves deployment with waves enabled, zero time between bursts and a 600 s ensemble
            // interval.
            deployment.ApplicationInfo = options.GetApplicationByType(ApplicationType.Waves);
            deployment.GetSettingById(SettingId.Feature_WavesEnabled).Value = 1;
            deployment.GetSettingById(SettingId.WavesTimeBetweenBursts).Value = 0;
            deployment.GetSettingById(SettingId.EnsembleInterval).Value = Units.SecondsToDays(600);

            deployment.VerifyBurstInfo();

            // The error is reported against the ensemble interval.
            Assert.True(deployment.Validator.HasSettingError(SettingId.EnsembleInterval));
        }
    }
}
