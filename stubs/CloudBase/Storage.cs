// Stand-in for the Tencent CloudBase SDK (com.unity.cloudbase): file storage, as a local folder.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using com.unity.cloudbase.data;

namespace com.unity.cloudbase
{
    public class DownloadMetadata
    {
        public string FileId { get; internal set; }
        public string DownloadUrl { get; internal set; }
        public string Code { get; internal set; }
    }

    public class FileDownloadUrlResponse
    {
        internal FileDownloadUrlResponse(List<DownloadMetadata> fileList)
        {
            FileList = fileList;
        }

        public List<DownloadMetadata> FileList { get; }
    }

    public class StorageProvider
    {
        // A file id "cloud://<bucket>/<path>" is the file <CLOUDBASE_STORAGE>/<path> (default <data folder>/storage),
        // given as a file:// URL; Code is "STORAGE_FILE_NONEXIST" when there is no such file.
        public Task<FileDownloadUrlResponse> GetFileDownloadUrlAsync(List<string> fileIdList)
        {
            string folder = Environment.GetEnvironmentVariable("CLOUDBASE_STORAGE");
            if (string.IsNullOrEmpty(folder))
            {
                folder = Path.Combine(DataStore.Folder, "storage");
            }
            List<DownloadMetadata> files = fileIdList.Select(id =>
            {
                string path = Path.GetFullPath(Path.Combine(folder, Regex.Replace(id, "^cloud://[^/]*/", "")));
                return new DownloadMetadata
                {
                    FileId = id,
                    DownloadUrl = new Uri(path).AbsoluteUri,
                    Code = File.Exists(path) ? null : "STORAGE_FILE_NONEXIST"
                };
            }).ToList();
            return CloudBaseApp.Later(new FileDownloadUrlResponse(files));
        }
    }
}
