namespace BELTAVEL.Data.PDDriver
{
    using System;

    /// <summary>
    /// Provides data access to the old section data of the current Data Block.
    /// </summary>
    /// <remarks>
    /// OldSectionData structures are used for parsing double-ended BB section data provided by the serial data stream of the
    /// ADCP.
    /// </remarks>
    public class OldSectionData
    {
        private readonly byte[] _data;
        private readonly int _offset;
        private readonly int _size;
        private int _index;

        /// <summary>
        /// Initializes a new instance of the <see cref="OldSectionData"/> class.
        /// </summary>
        /// <param name="data">array of bytes containing the full data block data.</param>
        /// <param name="offset">the offset into the data block where the OldSection data can be found.</param>
        /// <param name="size">the size of the OldSection data in bytes.</param>
        public OldSectionData(byte[] data, int offset, int size)
        {
            _data = data;
            _size = size;
            _offset = offset;
        }

        /// <summary>
        /// The size of the old section data in bytes.
        /// </summary>
        /// <value>The size of the old section data in bytes.</value>
        public int Size
        {
            get { return _size; }
        }

        /// <summary>
        /// Gets a value indicating whether this section is an edge.
        /// </summary>
        /// <value><c>true</c> is this section is an edge; otherwise, <c>false</c>.</value>
        public bool IsEdge
        {
            get
            {
                _index = _offset + 2;
                return BitConverter.ToBoolean(_data, _index);
            }
        }

        /// <summary>
        /// Gets the bank shape.
        /// </summary>
        /// <value>The bank shape.</value>
        public int BankShape
        {
            get
            {
                _index = _offset + 6;
                return BitConverter.ToInt32(_data, _index);
            }
        }

        /// <summary>
        /// Gets the offset from IP.
        /// </summary>
        /// <value>The offset from IP.</value>
        public double OffsetFromIP
        {
            get
            {
                _index = _offset + 10;
                return BitConverter.ToDouble(_data, _index);
            }
        }

        /// <summary>
        /// Gets the distance from IP.
        /// </summary>
        /// <value>The distance from IP.</value>
        public double DistanceFromIP
        {
            get
            {
                _index = _offset + 18;
                return BitConverter.ToDouble(_data, _index);
            }
        }

        /// <summary>
        /// Gets the slope coefficient.
        /// </summary>
        /// <value>The slope coefficient.</value>
        public double SlopeCoefficient
        {
            get
            {
                _index = _offset + 26;
                return BitConverter.ToDouble(_data, _index);
            }
        }
    }
}
