/*
 * Reads attitude entries for several ping types from a shared byte array: a count byte at offset +
 * 2, then that many 26-byte blocks starting at offset + 3. Each block begins with a type byte and
 * a validity flag, followed by heading, pitch and roll stored as 32-bit integers in thousandths.
 * Every lookup scans the blocks for the first one whose type byte matches the requested PingType.
 */
using System;
namespace BELTAVEL.Data.PDDriver {
	public class ISMAttitudeData {
		private const int _blockSize = 26;

    private readonly byte[] _data;
    private readonly int _offset;
    private readonly int _size;
    private int _index;

    public ISMAttitudeData(byte[] data, int offset, int size) {
      _data = data;
      _offset = offset;
      _size = size;
    }

    public int Size
    {
      get { return _size; }
    }

    public int Types
    {
      get { _index = _offset + 2; return _data[_index]; }
    }

    public bool Valid(PingType type)
    {
      bool valid = false;
      for (int i = 0; i < Types; i++)
      {
        // Block i starts at offset + 3 + 26 * i, so the second block (i = 1) starts at offset +
        // 29.
        int index = _offset + 2 + 1 + (i * _blockSize);
        if (_data[index] == (int)type)
        {
          valid = BitConverter.ToBoolean(_data, index + 1);
          break;
        }
      }
      return valid;
    }

    public double Heading(PingType type)
    {
      double heading = 0.0;

      for (int i = 0; i < Types; i++)
      {
        int index = _offset + 2 + 1 + (i * _blockSize);
        if (_data[index] == (int)type)
        {
          // An unmatched type or a block flagged invalid leaves the result at 0.0, so a real zero
          // can only be told apart by calling Valid.
          if (!BitConverter.ToBoolean(_data, index + 1))
            break;

          heading = BitConverter.ToInt32(_data, index + 2) / 1000.0;
          break;
        }
      }
      return heading;
    }

    public double Pitch(PingType type)
    {
      double pitch = 0.0;

      for (int i = 0; i < Types; i++)
      {
        int index = _offset + 2 + 1 + (i * _blockSize);
        if (_data[index] == (int)type)
        {
          if (!BitConverter.ToBoolean(_data, index + 1))
            break;

          pitch = BitConverter.ToInt32(_data, index + 6) / 1000.0;
          break;
        }
      }
      return pitch;
    }

    public double Roll(PingType type)
    {
      double roll = 0.0;

      for (int i = 0; i < Types; i++)
      {
        int index = _offset + 2 + 1 + (i * _blockSize);
        if (_data[index] == (int)type)
        {
          if (!BitConverter.ToBoolean(_data, index + 1))
            break;

          roll = BitConverter.ToInt32(_data, index + 10) / 1000.0;
          break;
        }
      }
      return roll;
    }
	}
}
