/*
 * Copies instrument details from a decoded PD0 ensemble into a deployment's ADCP record, using the
 * main fixed leader or else the narrowband one; with neither, the deployment is left untouched.
 */
using BELTAVEL.Data.DataTypes;

namespace BELTAVEL.Data.PDDriver
{
    public class PD0ToAdcpConverter
    {
        public static void PD0ToAdcp(PD0Ensemble ensemble, Deployment deployment, Options options)
        {
            var fixedLeader = ensemble.FixedLeader != null ? ensemble.FixedLeader : ensemble.FixedLeaderNB != null ? ensemble.FixedLeaderNB : null;

            if (fixedLeader == null)
            {
                return;
            }
            var beamCount = fixedLeader.BeamCount;
            var beamValue = fixedLeader.Beams;
            var freqKhz = Units.ToKiloRound(fixedLeader.Frequency);

            // The lookup gets Beams only when it equals 2; any other Beams value is replaced by
            // BeamCount.
            deployment.Adcp = options.GetAdcpByFrequency(freqKhz, beamValue == 2 ? beamValue : beamCount, fixedLeader.MajorFirmwareVersion);
            // A zero angle from the lookup falls back to the angle the instrument reports.
            if (deployment.Adcp.BeamAngle == 0)
            {
                deployment.Adcp.BeamAngle = fixedLeader.BeamAngle;
            }

            deployment.Adcp.FirmwareVersion = fixedLeader.FirmwareVersion;
            deployment.Adcp.SerialNumber = fixedLeader.SerialNumber;
        }
    }
}
