/*
 * Holds a stored method's parameters in two forms, a byte array for storage and a deserialized
 * object of type T, and converts between them only when the missing form is read. Setting either
 * form discards the other, so the latest assignment wins.
 */
using System;
using System.Linq;
using Pegasus.Common.Utilities;

namespace Pegasus.Backend.Core.DataObjects
{
    [Serializable]
    public class BaseMethod<T> : IEntity where T: class
    {        
        private byte[] _methodData;
        private T _methodObject;

        /// <summary>
        /// Method Parameters Guid
        /// </summary>
        public virtual Guid Id { get; set; }

        public virtual string Author { get; set; }

        /// <summary>
        /// Method Parameters Creation Date 
        /// </summary>
        public virtual DateTime CreationDate { get; set; }        

        /// <summary>
        /// Method Data Object from db
        /// </summary>
        public virtual byte[] MethodBytes
        {
            get
            {
                // Reserializes on every read while an object is held, so changes made to that
                // object after it was assigned still reach the stored bytes.
                if(_methodObject != null)
                {
                    _methodData = _methodObject.SerializeToBytes();
                }
                return _methodData;
            }
            set
            {
                // Clones the incoming array so later edits by the caller do not alter the stored
                // data; null clears both forms.
                _methodData = value == null ? null : (byte[])value.Clone();
                _methodObject = null;
            }
        }

        /// <summary>
        /// Method Bytes Object
        /// </summary>
        public virtual T Method
        {
            get
            {
                if(_methodObject == null && _methodData != null)
                {                    
                    _methodObject = _methodData.DeserializeFromBytes<T>();
                }
                return _methodObject;
            }
            set
            {
                _methodObject = value;
                _methodData = null;
            }
        }      
    }
}
