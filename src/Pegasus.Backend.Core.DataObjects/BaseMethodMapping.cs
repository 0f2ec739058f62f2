/*
 * Maps any BaseMethod subclass to Id, Author, CreationDate and Method columns. Only the byte form
 * is mapped, so the Method object reaches the database through MethodBytes serialization.
 */
using NHibernate.Mapping.ByCode;
using NHibernate.Mapping.ByCode.Conformist;

namespace Pegasus.Backend.Core.DataObjects
{
    public class BaseMethodMapping<T, TU> : ClassMapping<T> where T : BaseMethod<TU> where TU : class
    {
        public BaseMethodMapping()
        {
            Id(p => p.Id, map =>
            {
                map.Column("Id");
                // Assigned generator: the Id must be set before saving.
                map.Generator(Generators.Assigned);
            });
            Property(p => p.Author, map =>
            {
                map.Column("Author");
            });
            Property(p => p.CreationDate, map =>
            {
                map.Column("CreationDate");
            });            
            Property(p => p.MethodBytes, map =>
            {
                map.Column("Method");
            });
        }       
    }
}
