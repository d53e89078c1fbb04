// Stand-in for the customer's archive file server: keeps each uploaded file under ArchiveFiles/<path>/
// in the host's working folder.
using System;
using System.IO;
using System.Web.Services;

namespace Stubs.Archive
{
    public class BaseResponse
    {
        public string success = "1";
        public string message = "";
    }

    [WebService(Namespace = "http://archive.example/")]
    public class FileService : WebService
    {
        [WebMethod]
        public BaseResponse uploadFile(byte[] file, string fileName, string user, string path, string ftpUrl)
        {
            try
            {
                string name = fileName.Substring(fileName.LastIndexOfAny(new[] { '/', '\\' }) + 1);
                string folder = Path.Combine("ArchiveFiles", (path ?? "").Trim('/'));
                Directory.CreateDirectory(folder);
                File.WriteAllBytes(Path.Combine(folder, name), file);
                return new BaseResponse();
            }
            catch (Exception ex)
            {
                return new BaseResponse { success = "0", message = ex.Message };
            }
        }
    }
}
