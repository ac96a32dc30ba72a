/*
 * Contract for a terminal that exposes only a settable Silent flag.
 */
namespace BELTAVEL.Data.Interfaces
{
    public interface ITerminal
    {
        bool Silent { get; set; }
    }
}
