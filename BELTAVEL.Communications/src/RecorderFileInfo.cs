/*
 * One file listed in the instrument's recorder directory: its name and size in bytes.
 */
namespace BELTAVEL.Communications
{
    public class RecorderFileInfo
    {
        public RecorderFileInfo(string fileName, ulong fileSize)
        {
            FileName = fileName;
            FileSize = fileSize;
        }

        public string FileName { get; private set; }

        public ulong FileSize { get; private set; }
    }
}
