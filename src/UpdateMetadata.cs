/*
 * Parses update metadata JSON into an Android version code and a list of file entries, each
 * holding a URL and a version. Deserialize is the only way to build one. The values are read once
 * and exposed through getters, though the returned list itself can still be changed.
 */
using System.Collections.Generic;

/// <summary>
/// Malformed text throws FormatException, a missing field NullReferenceException.
/// </summary>
public class UpdateMetadata
{
    private readonly int m_androidVersionCode;
    private readonly List<UpdateMetadata.FileEntry> m_fileList;

    private UpdateMetadata(JSONObject data)
    {
        m_androidVersionCode = (int)data["android_version_code"].i;

        var files = data["files"];
        // The capacity is set to the file count so the list does not need to grow while it is
        // filled.
        m_fileList = new List<UpdateMetadata.FileEntry>(files.Count);
        for (int i = 0; i < files.Count; i++)
        {
            m_fileList.Add(new FileEntry
            {
                url = files[i]["url"].str,
                version = (int)files[i]["version"].i,
            });
        }
    }

    public int AndroidVersionCode
    {
        get { return m_androidVersionCode; }
    }

    public List<UpdateMetadata.FileEntry> FileList
    {
        get { return m_fileList; }
    }

    public static UpdateMetadata Deserialize(string data)
    {
        return new UpdateMetadata(new JSONObject(data));
    }

    public class FileEntry
    {
        public string url;
        public int version;
    }
}
