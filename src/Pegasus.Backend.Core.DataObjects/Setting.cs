using Pegasus.Common.Utilities;
using System.Collections.Generic;

namespace Pegasus.Backend.Core.DataObjects
{  
    public class Setting: IEntity
    {
        private byte[] _blobData;
        private Dictionary<string, object> _blotDictionary;

        public virtual System.Guid Id { get; set; }

        public virtual string Name { get; set; }

        public virtual string Value { get; set; }

        public virtual byte[] Blob
        {
            get
            {
                //if dictionary is null - return blob data
                if (_blotDictionary == null) return _blobData;

                //serialize dictionary to blob
                _blobData = _blotDictionary.SerializeToBytes();
                return _blobData;
            }
            set
            {
                if (value == null) return;

                _blobData = (byte [])value.Clone();
                _blotDictionary = null;
            }
        }

        public virtual Dictionary<string, object> BlobDictionary
        {
            get
            {
                //if dictionary is not null or blob data is null - return it
                if (_blotDictionary != null || _blobData == null) return _blotDictionary;

                //deserialize dictionary from blob
                _blotDictionary = _blobData.DeserializeDictionaryFromBytes();
                return _blotDictionary;
            }
            set
            {
                _blotDictionary = value;
                _blobData = null;
            }
        }       
    }
}
