using System.Linq;

namespace BELTAVEL.Data.PDDriver
{
    /// Speed of Sound source. <br/>
    public enum SpeedOfSoundMethod
    {
        ///<summary> Deployment - Speed of sound read from PD0 ensemble</summary> 
        Deployment = 0,
        ///<summary> Recalculate using temperature and salinity</summary> 
        Recalculate,
        ///<summary> User specified value</summary> 
        User,
    }
}
