/*
 * Reads and edits a noise block in place in a shared byte array. The beam count byte at offset + 2
 * is capped at two and captured once in the constructor, and that count fixes every later
 * position: per-beam 16-bit noise values and their average, then per-beam correlation bytes and
 * their average, then per-beam signed SNR bytes and their average. With two beams these sit at + 3
 * and + 5, + 7, + 9 and + 10, + 11, + 12 and + 13, and + 14.
 */
using System;
using BELTAVEL.Data;
using BELTAVEL.Data.DataTypes;

namespace BELTAVEL.Data.PDDriver
{
	public class NoiseSnrData {
		private const int MAX_BEAMS = 2;
    private byte[] _data;
    private readonly int _offset;
    private readonly int _size;
    private int _index;
    private readonly int _numBeams;

		public NoiseSnrData(byte[] data, int offset, int size) {
			_data = data;
			_offset = offset;
			_size = size;
			_numBeams = NumberOfBeams;
		}

    ~NoiseSnrData()
    {
      _data = null;
    }

	  public int Size 
    {
		  get { return _size; }
	  }
	
	  public int NumberOfBeams 
    {
		  get { _index = _offset + 2; return Math.Min((int)_data[_index], MAX_BEAMS); }
	  }
	
	  public double AmbientNoise(int  beam) 
    {
		  _index = _offset + 2 + 1 + (beam * 2); 
		  return Units.FromDeci(BitConverter.ToUInt16(_data, _index));
	  }
	
    public void SetAmbientNoise(int beam, double value) 
    {
		  _index = _offset + 2 + 1 + (beam * 2);
      // The value goes through Units.ToDeciRound and is cast to 16 bits, then its two bytes are
      // copied into the shared array at the beam's slot.
      byte[] val = BitConverter.GetBytes((UInt16) Units.ToDeciRound(value));
      Buffer.BlockCopy(val, 0, _data, _index, 2);
	  }

    /// <summary>
    /// Back Compatible
    /// </summary>
    public double AverageAmbientNoise
    {
      get { _index = _offset + 2 + 1 + _numBeams * 2; return Units.FromDeci(BitConverter.ToUInt16(_data, _index)); }
      set
      {
          _index = _offset + 2 + 1 + _numBeams * 2;
          byte[] val = BitConverter.GetBytes((UInt16) Units.ToDeciRound(value));
          Buffer.BlockCopy(val, 0, _data, _index, 2);
      }
    }

    public int NoiseCorrelation(int  beam) 
    {
      _index = _offset + 2 + 1 + _numBeams * 2 + 2 + beam;
		  return _data[_index];
	  }

    /// <summary>
    /// Back Compatible
    /// </summary>
    public int AverageNoiseCorrelation
    {
		  get { _index = _offset + 2 + 1 + _numBeams * 2 + 2 + _numBeams; return _data[_index]; }
	  }

    public double Snr(int beam)
    {
      _index = _offset + 2 + 1 + _numBeams * 2 + 2 + _numBeams + 1 + beam;
		  int temp = (SByte)_data[_index];
		  // A stored -128 marks a missing SNR and comes back as NaN; SetSnr writes -128 for NaN
		  // and otherwise rounds the value to a whole signed byte.
		  if (temp != -128) {
			  return temp;
		  }
		  return Double.NaN;
	  }

    public void SetSnr(int beam, double value)
    {
      _index = _offset + 2 + 1 + _numBeams * 2 + 2 + _numBeams + 1 + beam;
		_data[_index] = (Byte)(SByte)(Double.IsNaN(value) ? -128d : Math.Round(value));
	  }

    /// <summary>
    /// Back Compatible
    /// </summary>
    public int AverageSnr
    {
      get { _index = _offset + 2 + 1 + _numBeams * 2 + 2 + _numBeams + 1 + _numBeams; return (SByte)_data[_index]; }
      set { _index = _offset + 2 + 1 + _numBeams * 2 + 2 + _numBeams + 1 + _numBeams; _data[_index] = (Byte) value; }
	  }
	}
}
