/*
 * Writes raw bytes to a path. Storage's file-based implementation also creates any missing
 * folders.
 */
namespace Mercury.Util.Storage
{
    public interface IStorageService
    {
        void Write(string path, byte[] bytes);
    }
}
