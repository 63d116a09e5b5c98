using System;
using System.Collections.Generic;

public class UpdateMetadata
{
    public int AndroidVersionCode { get { throw new NotImplementedException(); } }
    public List<UpdateMetadata.FileEntry> FileList { get { throw new NotImplementedException(); } }
    public static UpdateMetadata Deserialize(string data) { throw new NotImplementedException(); }

    public class FileEntry
    {
        public string url;
        public int version;
    }
}
