/*
 * Sets up the shared binary decoder, with or without a stream, to look only for identifier 0x17d.
 */
using System.IO;

namespace BELTAVEL.Data.PDDriver
{
    /******************************/
    /* Keep in sync with BELTAVEL.Data.PD4Decoder */
    /******************************/
    class PD5Decoder : PDBinaryDecoder
    {
        public PD5Decoder()
        {
            Init();
        }

        public PD5Decoder(Stream stream) : base(stream)
        {
            Init();
        }

        private void Init()
        {
            // Clearing first leaves 0x17d as the only entry, whatever the list held before.
            SearchList.Clear();
            SearchList.Add(0x17d);
        }
    }
}
