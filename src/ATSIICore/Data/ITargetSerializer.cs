/*
 * Generic saving and loading of a T to and from a named file.
 */
namespace ATSIICore.Data
{
    public interface ITargetSerializer<T, T1>
    {
        void Serialize(T objectToSerialize, string fileName);
        T Deserialize(string fileName);
    }
}
