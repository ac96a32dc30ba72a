/*
 * Reads one raw sensor record in place at a fixed layout: a validity flag at offset + 2, three
 * 32-bit acceleration counts at + 3, + 7 and + 11, and three 16-bit magnetometer counts at + 15, +
 * 17 and + 19. Values come back unscaled, and each getter reads the shared array at call time.
 */
using System;
namespace BELTAVEL.Data.PDDriver {
	public class ISMRawData {
		
		public int Size { get { return _size; } }

		public bool Valid { get { _index = _offset + 2; return BitConverter.ToBoolean(_data, _index); } }

		public int XAcceleration { get { _index = _offset + 3; return BitConverter.ToInt32(_data, _index); } }

		public int YAcceleration { get { _index = _offset + 7; return BitConverter.ToInt32(_data, _index); } }

		public int ZAcceleration { get { _index = _offset + 11; return BitConverter.ToInt32(_data, _index); } }

		public Int16 MagCountsX { get { _index = _offset + 15; return BitConverter.ToInt16(_data, _index); } }

		public Int16 MagCountsY { get { _index = _offset + 17; return BitConverter.ToInt16(_data, _index); } }

		public Int16 MagCountsZ { get { _index = _offset + 19; return BitConverter.ToInt16(_data, _index); } }

		public ISMRawData(byte[] data, int offset, int size) {
			_data = data;
			_offset = offset;
			_size = size;
		}

    private readonly byte[] _data;
    private readonly int _offset;
    private readonly int _size;
    private int _index;
	}
}
