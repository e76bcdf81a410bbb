/*
 * Declares a reader contract with Read, an object count, the current business object, an error
 * code and a settable abort flag.
 */
namespace ReaderObjects
{
    public interface IReader
    {
        bool Read();
        int GetObjectCount();
        BusinessObjects.IBaseObject CurrentObject { get; }
        int ErrCode { get; }
        bool Abort { get; set; }
    }
}
