/*
 * Stores a named setting with a string value and a binary blob that can also be viewed as a
 * dictionary. One private field holds each form, and each setter clears the other field. Each
 * getter rebuilds its own form on demand from the other one.
 */
using Pegasus.Common.Utilities;
using System.Collections.Generic;

namespace Pegasus.Backend.Core.DataObjects
{  
    public class Setting: IEntity
    {
        private byte[] _blobData;
        private Dictionary<string, object> _blobDictionary;

        public virtual System.Guid Id { get; set; }

        public virtual string Name { get; set; }

        public virtual string Value { get; set; }

        public virtual byte[] Blob
        {
            get
            {
                //if dictionary is null - return blob data
                if (_blobDictionary == null) return _blobData;

                //serialize dictionary to blob
                _blobData = _blobDictionary.SerializeToBytes();
                // Serializing on every read means changes made to the dictionary after an earlier
                // read are still included.
                return _blobData;
            }
            set
            {
                // Assigning null is ignored, so the previous bytes or dictionary stay in place.
                if (value == null) return;

                // Keeps a copy, so later changes to the caller's array don't alter the setting.
                _blobData = (byte [])value.Clone();
                // Clearing the cache makes the next BlobDictionary read deserialize these new
                // bytes.
                _blobDictionary = null;
            }
        }

        public virtual Dictionary<string, object> BlobDictionary
        {
            get
            {
                //if dictionary is not null or blob data is null - return it
                if (_blobDictionary != null || _blobData == null) return _blobDictionary;

                //deserialize dictionary from blob
                _blobDictionary = _blobData.DeserializeDictionaryFromBytes();
                return _blobDictionary;
            }
            set
            {
                _blobDictionary = value;
                // Dropping the bytes makes Blob serialize this dictionary on its next read; a null
                // dictionary leaves both getters returning null.
                _blobData = null;
            }
        }       
    }
}
