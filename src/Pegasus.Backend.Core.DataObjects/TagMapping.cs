/*
 * Maps Tag to NHibernate with a GuidComb-generated Id and a bag of experiments held in the
 * ExperimentTags join table.
 */
using System.Diagnostics.CodeAnalysis;
using NH = NHibernate.Mapping.ByCode;

namespace Pegasus.Backend.Core.DataObjects
{
    [ExcludeFromCodeCoverage]
    public class TagMapping : NH.Conformist.ClassMapping<Tag>
    {
        public TagMapping()
        {
            Id(p => p.Id, map =>
            {
                map.Column("Id");
                map.Generator(NH.Generators.GuidComb);
            });

            Property(p => p.Name, map => { map.Column("Name"); });


            Bag(x => x.Experiments, collectionMapping =>
            {
                collectionMapping.Table("ExperimentTags");
                // With no cascade, saving or deleting a tag never saves or deletes the Experiment
                // entities themselves.
                collectionMapping.Cascade(NH.Cascade.None);
                collectionMapping.Key(k => k.Column("TagId"));

            }, map =>
            {
                // Each join row pairs a TagId with an ExperimentId.
                map.ManyToMany(p => p.Column("ExperimentId"));
            });
        }
    }
}
