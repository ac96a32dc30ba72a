/*
 * Sets up the shared binary decoder, with or without a stream, to look for one record identifier.
 */
using System.IO;

namespace BELTAVEL.Data.PDDriver
{
    /******************************/
    /* Keep in sync with BELTAVEL.Data.PD5Decoder */
    /******************************/
    class PD4Decoder : PDBinaryDecoder
    {
        public PD4Decoder()
        {
            Init();
        }
        public PD4Decoder(Stream stream) : base(stream)
        {
            Init();
        }
        private void Init()
        {
            // Clearing first leaves this value as the only entry, whatever the list held before.
            SearchList.Clear();
            SearchList.Add(0x7d);
        }
    }
}
