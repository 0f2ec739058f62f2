/*
 * The Measurement entity keeps its blob in two forms, raw bytes and a dictionary. Each form is
 * converted from the other only when it is read. Setting either form discards the other, so the
 * one last set wins. When both fields hold values, the dictionary is the current one.
 */
using Pegasus.Common.Utilities;
using System;
using System.Collections.Generic;

namespace Pegasus.Backend.Core.DataObjects
{
    public class Measurement : IEntity
    {
        public virtual Guid Id { get; set; }
        public virtual Guid ExperimentId { get; set; }
        public virtual Guid BlankId { get; set; }
        public virtual string AppType { get; set; }
        public virtual string AppTypeSearchable { get; set; }
        public virtual long DateTime { get; set; }
        public virtual string MeasurementType { get; set; }
        public virtual string WibStatus { get; set; }
        public virtual long WibTypes { get; set; }
        public virtual Guid ExperimentSetupId { get; set; }
        public virtual double Concentration { get; set; }

        public virtual string ExperimentName { get; set; }
		public virtual string BenchSerialNumber { get; set; }
        public virtual string Label { get; set; }
        public virtual string SampleName { get; set; }
        public virtual string Tags { get; set; }

        private byte[] _blobData;
        public virtual byte[] Blob
        {
            get
            {
                if (_blobDictionary != null)
                {
                    // Every read re-serializes a cached dictionary, so changes made in place to
                    // the dictionary from BlobDictionary still reach the bytes that get saved.
                    _blobData = _blobDictionary.SerializeToBytes();
                }

                return _blobData;
            }
            set
            {
                // A null assignment is ignored, so the previous blob is kept rather than cleared.
                if (value == null)
                {
                    return;
                }

                // Cloning keeps later edits to the caller's array out of the entity. Clearing the
                // dictionary makes the next BlobDictionary read deserialize these new bytes.
                _blobData = (byte[])value.Clone();
                _blobDictionary = null;
            }
        }

        private Dictionary<string, object> _blobDictionary;
        public virtual Dictionary<string, object> BlobDictionary
        {
            get
            {
                // Deserialization runs once, and the result is cached. From then on Blob is
                // rebuilt from this dictionary.
                if (_blobDictionary == null && _blobData != null)
                {
                    _blobDictionary = _blobData.DeserializeDictionaryFromBytes();
                }

                return _blobDictionary;
            }
            set
            {
                _blobDictionary = value;
                // Dropping the bytes makes Blob rebuild from the new dictionary. If the value is
                // null, both fields end up null and Blob returns null.
                _blobData = null;
            }
        }

        public virtual string UserName { get; set; }
    }
}
