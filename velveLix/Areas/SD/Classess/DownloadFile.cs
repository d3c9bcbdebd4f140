/*
 * Holds a file name with its raw bytes as one download payload.
 */
namespace velveLix.Areas.SD.Classess
{
    public class DownloadFile
    {
        public string Name { get; set; }
        public byte[] Data { get; set; }
    }
}
