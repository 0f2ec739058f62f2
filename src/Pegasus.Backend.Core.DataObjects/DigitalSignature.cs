using System;
namespace Pegasus.Backend.Core.DataObjects
{
    /// <summary>
    /// Digital signature for any
    /// </summary>
    public class DigitalSignature : IEntity
    {
        /// <summary>
        /// Set by the caller. The mapping uses an Assigned generator.
        /// </summary>
        public virtual Guid Id
        {
            get;
            set;
        }
        /// <summary>
        /// The Id for the parent for the DigitalSignature to sign.
        /// </summary>
        public virtual Guid ParentId
        {
            // Plain Guid, not an association, so one signature table can reference any entity
            // type.
            get;
            set;
        }
        /// <summary>
        /// The type of signature
        /// </summary>
        public virtual SignatureType Type
        {
            get;
            set;
        }
        /// <summary>
        /// The user who sign 
        /// </summary>
        public virtual string Signer
        {
            get;
            set;
        }
        /// <summary>
        /// The reason to sign
        /// </summary>
        public virtual string Reason
        {
            get;
            set;
        }
        /// <summary>
        /// The signature datetime
        /// </summary>
        public virtual DateTime SignedTime
        {
            get;
            set;
        }

        /// <summary>
        /// Signature bytes
        /// </summary>
        public virtual byte[] Signature
        {
            // Auto-property keeps the caller's array reference. Unlike BaseMethod.MethodBytes, it
            // does not copy it.
            get;
            set;
        }
    }
}
