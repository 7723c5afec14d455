/*
 * Groups one upload's local source path, target URL path, file name and access settings.
 */
namespace SpinFireSharePointPlugin
{
    public struct UploadStruct
    {
        public string sourceFilePath;
        public string relativeUrlPath;
        public string originalFileName;
        public SharePointServerSettings accessSettings;
    }
}
