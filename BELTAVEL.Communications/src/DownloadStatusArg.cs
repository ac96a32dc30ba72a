/*
 * Progress of a YModem download: the file being received, its bytes so far and the status
 * (0 = in progress, 1 = the batch is complete, -1 = cancelled or aborted).
 */
namespace BELTAVEL.Communications
{
    public class DownloadStatusArg
    {
        public DownloadStatusArg(string fileName, ulong fileBytesDownloaded, int status)
        {
            FileName = fileName;
            FileBytesDownloaded = fileBytesDownloaded;
            Status = status;
        }

        public string FileName { get; private set; }

        public ulong FileBytesDownloaded { get; private set; }

        public int Status { get; private set; }
    }
}
