/*
 * Maps MicroArray to NHibernate by code, sending each property to a column of the same name. The
 * Id is an assigned Guid, so NHibernate never generates it.
 */
using System.Diagnostics.CodeAnalysis;
using NH = NHibernate.Mapping.ByCode;

namespace Pegasus.Backend.Core.DataObjects
{
    [ExcludeFromCodeCoverage]
    public class MicroArrayMapping : NH.Conformist.ClassMapping<MicroArray>
    {
        public MicroArrayMapping()
        {
            Id(p => p.Id, map =>
            {
                map.Column("Id");
                // The caller must set Id before saving; SettingMapping and TagMapping use GuidComb
                // instead.
                map.Generator(NH.Generators.Assigned);
            });

            Property(p => p.Name, map => { map.Column("Name"); });
            Property(p => p.Coefficient, map => { map.Column("Coefficient"); });
            Property(p => p.WaveLength, map => { map.Column("WaveLength"); });
            Property(p => p.Unit, map => { map.Column("Unit"); });
            Property(p => p.Correction260, map => { map.Column("Correction260"); });
            Property(p => p.Correction280, map => { map.Column("Correction280"); });
            // IsLocked and IsActive are non-nullable bools in the entity, so a row holding null
            // cannot be mapped to them.
            Property(p => p.IsLocked, map => { map.Column("IsLocked"); });
            Property(p => p.IsActive, map => { map.Column("IsActive"); });

        }
    }
}
