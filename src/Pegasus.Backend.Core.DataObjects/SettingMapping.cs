/*
 * Maps Setting to NHibernate columns of the same names. Only Blob is persisted, so the dictionary
 * reaches the database through Blob's serializing getter.
 */
using System.Diagnostics.CodeAnalysis;
using NH = NHibernate.Mapping.ByCode;

namespace Pegasus.Backend.Core.DataObjects
{
    [ExcludeFromCodeCoverage]
    public class SettingMapping : NH.Conformist.ClassMapping<Setting>
    {
        public SettingMapping()
        {
            Id(p => p.Id, map =>
            {
                map.Column("Id");
                // GuidComb has NHibernate generate the Id when the entity is saved.
                map.Generator(NH.Generators.GuidComb);
            });

            Property(p => p.Name, map => { map.Column("Name"); });
            Property(p => p.Value, map => { map.Column("Value"); });
            Property(p => p.Blob, map => { map.Column("Blob"); });
 
        }
    }
}
