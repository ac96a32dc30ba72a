/*
 * Reads a diagnostic block in place from a shared byte array, starting at a given offset, with
 * header fields between offset + 2 and offset + 29 and a per-cell profile table from offset + 38
 * in which each cell holds four one-byte beam values. Every accessor recomputes its own position
 * into the _index scratch field, so no read depends on an earlier one. Range and RSSI arrays are
 * built on first use and cached. SetProfile writes a byte back into the shared array and drops the
 * RSSI and raw caches so that later reads rebuild from it.
 */
using System;
using BELTAVEL.Data;

namespace BELTAVEL.Data.PDDriver {
	public class DiagnosticData {
		public int Size { get { return _size; } }

		public int Version {
			get { _index = _offset + 2;	return BitConverter.ToUInt16(_data, _index); }
		}

		public int JanusBeams { get { _index = _offset + 6; return BitConverter.ToUInt16(_data, _index); }	}

		public int VerticalBeams { get { _index = _offset + 8; return BitConverter.ToUInt16(_data, _index); } }

		public int Cells { get { _index = _offset + 10; return (int)BitConverter.ToUInt32(_data, _index); } }

		public int VertCells { get { _index = _offset + 14; return (int)BitConverter.ToUInt32(_data, _index); } }

		public byte[] RawData {
			get 
			{
                if (_rawData == null)
                {
                    // Copies size - 2 bytes starting two bytes past the offset, so the first two
                    // bytes of the block are left out; the copy is cached until SetProfile clears
                    // it.
                    _rawData = new byte[_size - 2];
                    Buffer.BlockCopy(_data, _offset + 2, _rawData, 0, _size - 2);
                }
			    return _rawData; 
			}
		}

		public double CellSize { 
      get {
        _index = _offset + 18;
        int cellSize = BitConverter.ToInt32(_data, _index);

        _index = _offset + 26;
        double frequency = BitConverter.ToInt32(_data, _index) * 0.001;
        // The word at + 26 is scaled by 0.001 before dividing, so a stored size of 2000 with a
        // stored 1000 gives 2000 / 1.0 = 2000.
        return cellSize / frequency;
        }
      }

    public double VertCellSize
    {
      get
      {
        _index = _offset + 22;
        int cSize = BitConverter.ToInt32(_data, _index);

        _index = _offset + 26;
        double freq = BitConverter.ToInt32(_data, _index) * 0.001;
        return cSize / freq;
      }
    }
    
		public double[] CellRanges {
			get
			{
				if (_cellRanges == null)
				{
					double firstCell = CellSize;
					int i = Cells;
					if (i > 0)
					{
						_cellRanges = new Double[i];
                        // Values are cell centres: the first sits half a cell out and each later
                        // one a full cell further, so a size of 0.5 with three cells gives 0.25,
                        // 0.75 and 1.25. When Cells is zero or less the array stays null and is
                        // recomputed on every call.
                        _cellRanges[0] = firstCell * (double)0.5;
						for (int j = 1; j < i; ++j)
						{
							_cellRanges[j] = _cellRanges[j - 1] + firstCell;
						}
					}
				}
				return _cellRanges;
			}
		}

    public double[] VertCellRanges
    {
      get
      {
        if (_vertCellRanges == null)
        {
          double firstCell = VertCellSize;
          int numCells = VertCells;
          if (numCells > 0)
          {
            double[] vCellRanges = new Double[numCells];
            vCellRanges[0] = firstCell * (double)0.5;
            for (int j = 1; j < numCells; ++j)
            {
              vCellRanges[j] = vCellRanges[j - 1] + firstCell;
            }
            _vertCellRanges = vCellRanges;
          }
        }
        return _vertCellRanges;
      }
    }

		public double[] Beam1RSSI {
			get
			{
				if (_beam1RSSI == null)
				{
					int i = Cells;
					if (i > 0) {
						// Each cell's entry is four bytes wide. This property takes byte 0 of each
						// entry, Beam2RSSI takes byte 1 and VertBeamRSSI takes byte 3, which are
						// the same bytes Profile reads with beam 0, 1 and 3.
						_index = _offset + 38; // BEAM 1 RSSI 
						double[] beam1RSSI = new Double[i];
						for (int j = 0; j < i; ++j) {
							beam1RSSI[j] = _data[_index];
							_index += 4;
						}
						_beam1RSSI = beam1RSSI;
					}
				}
				return _beam1RSSI;
			}
		}

		public double[] Beam2RSSI {
			get
			{
				if (_beam2RSSI == null) {
					int i = Cells;
					if (i > 0) {
						_index = _offset + 38 + 1;
						double[] beam2RSSI = new Double[i];
						for (int j = 0; j < i; ++j) {
							beam2RSSI[j] = _data[_index];
							_index += 4;
						}
						_beam2RSSI = beam2RSSI;
					}
				}
				return _beam2RSSI;
			}
		}

		public double[] VertBeamRSSI {
			get
			{
				if (_vertBeamRSSI == null) {
					int i = Cells;
					if (i > 0) {
						_index = _offset + 38 + 3;
						double[] vertBeamRSSI = new Double[i];
						for (int j = 0; j < i; ++j) {
							vertBeamRSSI[j] = _data[_index];
							_index += 4;
						}
						_vertBeamRSSI = vertBeamRSSI;
					}
				}
				return _vertBeamRSSI;
			}
		}

		public int Profile(int cell, int beam) {
			// For cell 2 and beam 1 this reads offset + 38 + 8 + 1 = offset + 47.
			_index = _offset + 38 + (int)cell * 4 + (int)beam;
			return _data[_index];
		}

		public void SetProfile(int cell, int beam, int value) {
			_index = _offset + 38 + (int)cell * 4 + (int)beam;
			_data[_index] = (Byte)value;
			_vertBeamRSSI = null;
			_beam1RSSI = null;
			_beam2RSSI = null;
			_rawData = null;
		}

		public DiagnosticData(byte[] data, int offset, int size)  {
			_data = data;
			_size = size;
			_offset = offset;

			_cellRanges = null;
			_beam1RSSI = null;
			_beam2RSSI = null;
		}

    private readonly byte[] _data;
    private readonly int _offset;
    private readonly int _size;
    private int _index;
    private byte[] _rawData;
    private double[] _cellRanges;
    private double[] _vertCellRanges;
    private double[] _beam1RSSI;
    private double[] _beam2RSSI;
    private double[] _vertBeamRSSI;
	}
}
