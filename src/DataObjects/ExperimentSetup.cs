/*
 * Stores an experiment setup as a dictionary blob plus an application type string, keyed by a
 * Guid.
 */
using NHibernate.Mapping.ByCode;
using NHibernate.Mapping.ByCode.Conformist;
using System.Collections.Generic;
using System;

namespace Pegasus.Backend.Core.DataObjects
{
    public class ExperimentSetup : IEntity
    {
        public virtual Dictionary<string, object> BlobData { get; set; }
        public virtual string AppType { get; set; }

        public virtual Guid Id { get; set; }
    }

    public class ExperimentSetupMapping
           : ClassMapping<ExperimentSetup>
    {
        public ExperimentSetupMapping()
        {
            Id(p => p.Id, map =>
            {
                map.Column("Id");
                // GuidComb has NHibernate generate the Guid when the entity is saved, so callers
                // need not set Id.
                map.Generator(Generators.GuidComb);
            });

            Property(p => p.BlobData, map => map.Column("BlobData"));
            Property(p => p.AppType, map => map.Column("AppType"));
        }
    }
}
