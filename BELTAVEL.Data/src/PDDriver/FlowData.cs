using System;

namespace BELTAVEL.Data.PDDriver {
	public class FlowData 
  {	
		public int Size { get { return _size; } }

    /// <summary>
    /// pd6, pd24, pd25 Extended Velocity Bin 1 Distance (m).
    /// pd13 Extended Blank (m).
    /// pd18 Reserved, set to 0.
    /// pd19 Extended Velocity Bin 1 Distance (m).
    /// SlopeLeverUp VEB max (0-327.67 m) RDI units.
    /// SlopeLeverDown VEB max (0-327.67 m) RDI units.
    /// 
    /// Returns as meters.
    /// </summary>
    public double Stage
    {
      get { _index = _offset + 12; int eb = BitConverter.ToInt32(_data, _index); if (eb != 32768) return eb * 0.001; else return double.NaN; }
    }

    /// <summary>
    /// pd6b, pd26 bank
    /// </summary>
    public int Bank
    {
      get { _index = _offset + 42; if(_size > 42 ) return _data[_index]; else return 0; }
    }

    /// <summary>
    ///  pd6b, pd26 Velocity Start cell
    /// </summary>
    public int IndexVelocityStartCell
    {
      get {
        // Return a default value if length is too small
        _index = _offset + 32;  // Set _index to the starting location.
        int input;
        if (_size < 34)
          input = 1;  // Set to default value
        else
          input = _data[_index]; // Get the data value

        // Call common conversion routine to apply limits to input value.
        int val = Math.Max(1, input);   // Must be feasible value
        return val;
      }
    }

    /// <summary>
    /// pd6b, pd26 Number of Velocity/Correlation cells
    /// </summary>
    public int IndexVelocityEndCell
    {
      get {
        // Return a default value if length is too small
        _index = _offset + 32 + 1;  // Set _index to the starting location.
        int input;
        if (_size < 34)
          input = 200;  // Set to default value
        else
          input = _data[_index]; // Get the data value

        // Call common conversion routine to apply limits to input value.
        int val = Math.Max(1, input);   // Must be feasible value
        return val;
      }
    }

    /// <summary>
    /// pd6b, pd26 Transducer Elevation mm
    /// </summary>
    public double TransducerElevation
    {
      get { _index = _offset + 32 + 2; if (_size < 36) { return 0; } else return BitConverter.ToInt16(_data, _index) * 0.001; }
    }

    public FlowData(byte[] data, int offset, int size)
    {
      _data = data;
      _size = size;
      _offset = offset;
    }

    private readonly byte[] _data;
    private readonly int _offset;
    private readonly int _size;
    private int _index;
	}
}
