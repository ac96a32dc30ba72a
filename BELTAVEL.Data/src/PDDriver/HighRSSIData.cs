using System;
using BELTAVEL.Data;
using BELTAVEL.Data.DataTypes;

namespace BELTAVEL.Data.PDDriver {
	public class HighRSSIData {
		private const int MAX_BEAMS = 2;
    private readonly byte[] _data;
    private readonly int _offset;
    private readonly int _size;
    private int _index;
    private readonly int _numBeams;

		public HighRSSIData(byte[] data, int offset, int size) {
			_data = data;
			_offset = offset;
			_size = size;
			_numBeams = NumberOfBeams;
		}

		public int Size { get { return  _size; } }

		public int StartCell {
			get {
					_index = _offset + 2; 
					int input = (int)_data[_index];

          // Call common conversion routine to apply limits to input value.
          int val = Math.Max(1, input);   // Must be feasible value
          return val;
			}
		}

		public int EndCell {
			get 
            {			
				_index = _offset + 3; 
                int input = (int)_data[_index];

				// Call common conversion routine to apply limits to input value.
				int val = Math.Max(1, input);   // Must be feasible value
				return val;
			}
		}
		
		public int NumberOfBeams {
			get {
          _index = _offset + 4; 
          return Math.Min((int)_data[_index], MAX_BEAMS);
			}
		}

    public double ImprovedIntensity(int cell, int beam)
    {
      // Normalize cell number (starts from 0)
      int startCell = StartCell - 1;
      int endCell = EndCell - 1;
      int adjustedCell = cell - startCell;
      // Return if cell is outside the range
      if (cell < startCell || cell > endCell)
        return 0.0;

      // Offset to cells 
      int cellOffset = (_numBeams * adjustedCell) + beam;
      int offset = 5 + (cellOffset * 2);
      _index = _offset + offset;
      return Units.FromDeci(BitConverter.ToUInt16(_data, _index));
    }
  }
}
