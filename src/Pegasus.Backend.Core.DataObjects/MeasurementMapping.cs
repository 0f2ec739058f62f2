/*
 * Maps the Measurement entity to NHibernate by code, sending each property to a column of the same
 * name except Blob, which goes to BlobData. Ids use the Assigned generator, so NHibernate never
 * creates them. MeasurementType and BenchSerialNumber carry an explicit length of 255.
 */
using System.Diagnostics.CodeAnalysis;
using NH = NHibernate.Mapping.ByCode;

namespace Pegasus.Backend.Core.DataObjects
{
    [ExcludeFromCodeCoverage]
    public class MeasurementMapping : NH.Conformist.ClassMapping<Measurement>
    {
        public MeasurementMapping()
        {
            Id(p => p.Id, map =>
            {
                map.Column("Id"); 
                // With Assigned, NHibernate generates nothing, so the application must set Id
                // before the entity is saved.
                map.Generator(NH.Generators.Assigned);
            });

            Property(p => p.ExperimentId, map => { map.Column("ExperimentId"); });
            Property(p => p.BlankId, map => { map.Column("BlankId"); });
            Property(p => p.AppType, map => { map.Column("AppType"); });
            Property(p => p.AppTypeSearchable, map => { map.Column("AppTypeSearchable"); });
            Property(p => p.DateTime, map => { map.Column("DateTime"); });
            Property(p => p.MeasurementType, map =>
            {
                map.Column("MeasurementType");
                // The length is set only on this string and BenchSerialNumber.
                map.Length(255);
            });
            Property(p => p.WibStatus, map => { map.Column("WibStatus"); });
            Property(p => p.WibTypes, map => { map.Column("WibTypes"); });
            Property(p => p.ExperimentSetupId, map => { map.Column("ExperimentSetupId"); });           
            Property(p => p.Concentration, map => { map.Column("Concentration"); });
            Property(p => p.ExperimentName, map => { map.Column("ExperimentName"); });
            Property(p => p.BenchSerialNumber, map =>
            {
                map.Column("BenchSerialNumber");
                map.Length(255);
            });
            Property(p => p.SampleName, map => { map.Column("SampleName"); });
            Property(p => p.Label, map => { map.Column("Label"); });
            Property(p => p.Tags, map => { map.Column("Tags"); });
            // The property and column names differ here: Blob is read from and written to the
            // BlobData column.
            Property(p => p.Blob, map => { map.Column("BlobData"); });
            Property(p => p.UserName, map => { map.Column("UserName"); });
        }
    }
}
