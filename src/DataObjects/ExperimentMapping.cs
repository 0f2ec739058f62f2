/*
 * Maps the Experiment entity to database columns through NHibernate's by-code mapping. Each scalar
 * property goes to a column of the same name. The Id must be set by the application. Tags are
 * linked through the ExperimentTags join table, and Measurements are loaded through their
 * ExperimentId column.
 */
using NHibernate.Mapping.ByCode;
using NHibernate.Mapping.ByCode.Conformist;

namespace Pegasus.Backend.Core.DataObjects
{
    public class ExperimentMapping
            : ClassMapping<Experiment>
    {
        public ExperimentMapping()
        {
            Id(p => p.Id, map =>
            {
                map.Column("Id");
                // With the Assigned generator NHibernate never creates the key, so Id must hold
                // its value before the experiment is first saved.
                map.Generator(NHibernate.Mapping.ByCode.Generators.Assigned);
            });

            Property(p => p.ExperimentName, map => map.Column("ExperimentName"));
            Property(p => p.SerialNumber, map =>
            {
                map.Column("SerialNumber");
            });
            Property(p => p.ApplicationType, map =>
            {
                map.Column("ApplicationType");
            });
            Property(p => p.ApplicationSubType, map =>
            {
                map.Column("ApplicationSubType");
            });
            Property(p => p.StartTime, map =>
            {
                map.Column("StartTime");
            });
            Property(p => p.EndTime, map => map.Column("EndTime"));
            Property(p => p.SoftwareVersion, map =>
            {
                map.Column("SoftwareVersion");
            });
            Property(p => p.FirmwareVersion, map =>
            {
                map.Column("FirmwareVersion");
            });
            Property(p => p.FirstMeasurementTime, map =>
            {
                map.Column("FirstMeasurementTime");
            });
            Property(p => p.LastMeasurementTime, map =>
            {
                map.Column("LastMeasurementTime");
            });
            Property(p => p.MeasurementCount, map =>
            {
                map.Column("MeasurementCount");
            });
            Property(p => p.UserName, map =>
            {
                map.Column("UserName");
            });

            Bag(x => x.Tags, collectionMapping =>
            {
                collectionMapping.Table("ExperimentTags");
                // Saves and updates reach the tags along with the experiment, but Remove is
                // excluded, so deleting an experiment leaves its tag rows in place.
                collectionMapping.Cascade(NHibernate.Mapping.ByCode.Cascade.All.Exclude(NHibernate.Mapping.ByCode.Cascade.Remove));
                collectionMapping.Key(k => k.Column("ExperimentId"));
            },
            map => map.ManyToMany(p => p.Column("TagId")));

            Bag(x => x.Measurements, collectionMapping =>
            {
                collectionMapping.Table("Measurement");
                // With no cascade, saving or deleting an experiment does not touch its
                // measurements; they must be persisted on their own.
                collectionMapping.Cascade(NHibernate.Mapping.ByCode.Cascade.None);
                collectionMapping.Key(k => k.Column("ExperimentId"));
            },
            map => map.OneToMany());
        }
    }
}
