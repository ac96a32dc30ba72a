namespace BELTAVEL.Data.PDDriver
{
    /// <summary>
    /// Beam geometry option.<br/>
    /// Beam geometry has the 4 beams pointing outward CONVEX, or
    /// inward CONCAVE.
    /// </summary>
    public enum GeometryType
    {
        Concave = 0, //< Beams point in.
        Convex,  //< Beams point out.
    }
}
