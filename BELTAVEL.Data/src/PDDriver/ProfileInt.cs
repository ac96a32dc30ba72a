namespace BELTAVEL.Data.PDDriver
{
    using System;

    /// <summary>
    /// Provides data access to store a 1-byte integer set of velocity profile data.
    /// </summary>
    /// <remarks>
    /// This class is used for storing return a 1-byte integer set of velocity profile data. Values
    /// can be read and updated for a specific depth cell and beam.
    /// </remarks>
    public class ProfileInt
    {
        private readonly byte[] _data;
        private readonly int _offset;
        private readonly int _size;
        private readonly int _beams;
        private readonly int _cells;
        private int _index;
        private byte[] _rawData;

        /// <summary>
        /// Initializes a new instance of the <see cref="ProfileInt"/> class.
        /// </summary>
        /// <param name="data">array of bytes containing the full data block data.</param>
        /// <param name="offset">the offset into the data block where the velocity data can be found.</param>
        /// <param name="size">the size of the velocity data in bytes.</param>
        /// <param name="beams">the number of beams of velocity data to expect.</param>
        public ProfileInt(byte[] data, int offset, int size, int beams)
        {
            _data = data;
            _size = size;
            _offset = offset;
            _beams = beams;

            if (size > 2)
            {
                _cells = (beams > 0)
                    ? (int)Math.Round((double)(size - 2) / beams)
                    : 0;
            }

            _size = (_cells * beams) + 2;
        }

        /// <summary>
        /// The size of the profile data in bytes.  This
        /// value is the number of cells times the number of
        /// beams, plus the 2 byte code id.
        /// </summary>
        public int Size
        {
            get { return _size; }
        }

        /// <summary>
        /// Gets the number of cells for the current data.
        /// This value identifies how many depth cells we have.
        /// </summary>
        public int Cells
        {
            get { return _cells; }
        }

        /// <summary>
        /// Gets the number of beams for the current data.
        /// This value identifies how many beams we used to collect data.
        /// </summary>
        public int Beams
        {
            get { return _beams; }
        }

        /// <summary>
        /// Returns an array of bytes that contain the raw data.
        /// </summary>
        /// <remarks>
        /// This property provides the collection of the raw 
        /// data as an array of bytes.
        /// </remarks>
        public byte[] RawData
        {
            get
            {
                if (_rawData == null)
                {
                    byte[] temp = new byte[_size - 2];
                    Buffer.BlockCopy(_data, _offset + 2, temp, 0, _size - 2);

                    _rawData = temp;
                }

                return _rawData;
            }
        }

        /// <summary>
        /// Returns a 1-byte integer profile value for a specific depth
        /// cell and beam.
        /// </summary>
        /// <param name="cell">The depth cell index.</param>
        /// <param name="beam">The beam index.</param>
        /// <remarks>
        /// The values for the cell and beam parameters
        /// are zero based.  That is, cell 0, beam 1
        /// is the second beam of data from the start
        /// of the first depth cell.
        /// </remarks>
        public int Profile(int cell, int beam)
        {
            _index = _offset + 2 + (cell * _beams) + beam;
            return _data[_index];
        }

        /// <summary>
        /// Sets a 1-byte integer profile value for a specific depth cell and beam.
        /// </summary>
        /// <param name="cell">The depth cell index.</param>
        /// <param name="beam">The beam index.</param>
        /// <param name="value">The 1-byte integer value to set.</param>
        /// <remarks>
        /// The values for the cell and beam parameters are zero based, that is, cell 0, beam 1 is the
        /// second beam of data from the start of the first depth cell.
        /// </remarks>
        public void SetProfile(int cell, int beam, int value)
        {
            _index = _offset + 2 + (cell * _beams) + beam;
            _data[_index] = (byte)value;
        }

        /// <summary>
        /// Returns an array of 1-byte profile values for a specific beam
        /// over all cells.
        /// </summary>
        /// <param name="beam">The beam index.</param>
        /// <remarks>
        /// Returns an array of 1-byte profile values for a specific beam over all cells. This method is
        /// intended for charting the data. The length of the array is the same as the number of depth
        /// cells.
        /// </remarks>
        public double[] BeamData(int beam)
        {
            if (_cells == 0 || beam < 0 || beam >= Beams)
            {
                return null;
            }

            double[] temp = new double[_cells];

            for (int cell = 0; cell < _cells; ++cell)
            {
                temp[cell] = Profile(cell, beam);
            }

            return temp;
        }
    }
}
