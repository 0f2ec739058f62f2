using NHibernate.Util;

namespace Pegasus.Common.Utilities
{
    /// <summary>
    /// Lets NHibernate store a serializable property (such as ExperimentSetup.BlobData) with SerializeToBytes.
    /// </summary>
    public class JsonSerializationStrategy : ISerializationStrategy
    {
        public byte[] Serialize(object obj)
        {
            return obj.SerializeToBytes();
        }

        public object Deserialize(byte[] data)
        {
            // The data is read as object, so the type name stored in it decides what comes back. A
            // type off the allowed list throws.
            return data.DeserializeFromBytes<object>();
        }
    }
}
