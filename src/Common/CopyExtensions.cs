using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace Contract
{
    /// <summary>
    /// Deep copy through the binary serializer, so private fields travel too; every class in the
    /// copied graph must be [Serializable].
    /// </summary>
    public static class CopyExtensions
    {
        public static T Copy<T>(this T source)
        {
#pragma warning disable SYSLIB0011
            var formatter = new BinaryFormatter();
            using (var stream = new MemoryStream())
            {
                formatter.Serialize(stream, source);
                stream.Position = 0;
                return (T)formatter.Deserialize(stream);
            }
#pragma warning restore SYSLIB0011
        }
    }
}
