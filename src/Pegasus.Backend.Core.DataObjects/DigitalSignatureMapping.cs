/*
 * Maps each DigitalSignature property to a column of the same name. ParentId is a plain Guid
 * column, not an association, so this mapping never loads or checks the signed record.
 */
using NHibernate.Mapping.ByCode;
using NHibernate.Mapping.ByCode.Conformist;
using System;

namespace Pegasus.Backend.Core.DataObjects
{
    public class DigitalSignatureMapping: ClassMapping<DigitalSignature>
    {
        #region Methods  
        /// <summary>
        /// Default Constructor
        /// </summary>
        public DigitalSignatureMapping()
        {
            Id(p => p.Id, map =>
            {
                map.Column("Id");
                // Assigned generator: callers must set Id before saving, because NHibernate does
                // not create it.
                map.Generator(Generators.Assigned);
            });

            Property(p => p.ParentId, map =>
            {
                map.Column("ParentId");
            });

            Property(p => p.Type, map =>
            {
                map.Column("Type");
            });

            Property(p => p.Signer, map =>
            {
                map.Column("Signer");
            });

            Property(p => p.Reason, map =>
            {
                map.Column("Reason");
            });

            Property(p => p.SignedTime, map =>
            {
                map.Column("SignedTime");
            });                      

            // The signature bytes are stored as given, with no length or type set here.
            Property(p => p.Signature, map =>
            {
                map.Column("Signature");
            });

        }
        #endregion
    }
}
