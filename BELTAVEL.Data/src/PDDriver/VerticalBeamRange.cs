/*
 * Reads and writes one vertical beam range record in place: two amplitude bytes at offset + 2 and
 * + 3, a depth stored as a 32-bit count of thousandths at + 4, and a validity flag in the low two
 * bits of the byte at + 8.
 */
using System;
namespace BELTAVEL.Data.PDDriver {
	public class VerticalBeamRange {	
		public int Size { get { return _size; } }
		

		public byte EvaluationAmplitude {
			get { _index = _offset + 2; return _data[_index]; }
		}
		
		public byte RssiAmplitude {
			get { _index = _offset + 3; return _data[_index]; }
		}

		public double Depth {
			get 	{ 
				_index = _offset + 4;
				return 0.001 * BitConverter.ToUInt32(_data, _index);
			}	
			set {
				_index = _offset + 4;
				// A depth of 12.345 is rounded to 12345 and narrowed to 32 bits; only the first
				// four bytes of the 64-bit conversion are copied.
				Buffer.BlockCopy(BitConverter.GetBytes((UInt64)(UInt32)Math.Round(value * 1000)), 0, _data, _index, 4);
			}
		}

		public bool IsDepthValid {
			get	{ _index = _offset + 8; return (_data[_index] & 0x03) > 0; }
			set {
				_index = _offset + 8; 
        byte o = (byte)((value) ? 0x03 : 0x00);
				// Setting true ORs in both low bits and setting false clears both, leaving the
				// other six bits untouched; reading reports valid if either bit is set.
				_data[_index] = (byte)((value) ? (_data[_index] | o) : (_data[_index] & ~0x03));
			}
		}

		public VerticalBeamRange(byte[] data, int offset, int size) 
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
