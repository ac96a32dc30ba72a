using System;

namespace BELTAVEL.Data.PDDriver
{
  /// <summary>
  /// Arguments for an ensemble
  /// </summary>
  public class GotEnsembleEventArgs : EventArgs
  {

    /// <summary>
    /// Ensemble data
    /// </summary>
    private readonly Ensemble _ensemble;
    /// <summary>
    /// Constructor for the arguments for a new ensemble
    /// </summary>
    /// <param name="ensemble">Ensemble that was found</param>
    public GotEnsembleEventArgs(Ensemble ensemble)
    {
      _ensemble = ensemble;
    }

    /// <summary>
    /// Get the ensemble data
    /// </summary>
    public Ensemble GotEnsemble
    {
      get { return _ensemble; }
    }

  }
}
