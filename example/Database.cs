using NHibernate;
using NHibernate.Cfg;
using NHibernate.Dialect;
using NHibernate.Driver;
using NHibernate.Mapping.ByCode;
using NHibernate.Tool.hbm2ddl;
using Pegasus.Backend.Core.DataObjects;
using Pegasus.Common.Utilities;

namespace Pegasus.Backend.Core.DataObjects.Example
{
    /// <summary>
    /// The caller's part: one NHibernate configuration from all of the library's mappings, and its schema.
    /// The connection string comes from PEGASUS_DB, else this machine's PostgreSQL.
    /// </summary>
    public static class Database
    {
        public static ISessionFactory CreateSessionFactory()
        {
            var mapper = new ModelMapper();
            // Every mapping class exported by the assembly that holds IEntity is added, so a new
            // mapping placed there is picked up without being listed here.
            mapper.AddMappings(typeof(IEntity).Assembly.GetExportedTypes());

            var configuration = new Configuration();
            configuration.DataBaseIntegration(db =>
            {
                db.ConnectionString = System.Environment.GetEnvironmentVariable("PEGASUS_DB")
                    ?? "Host=localhost;Database=pegasus;Username=postgres;Password=postgres";
                db.Dialect<PostgreSQL83Dialect>();
                db.Driver<NpgsqlDriver>();
            });
            // This is a static setting, so it changes NHibernate's serialization for the whole
            // process, not just this configuration.
            NHibernate.Util.SerializationConfiguration.Strategy = new JsonSerializationStrategy();
            configuration.AddMapping(mapper.CompileMappingForAllExplicitlyAddedEntities());

            // Create(false, true) prints no script and runs against the database, dropping and
            // recreating the tables, so every call loses the stored data.
            new SchemaExport(configuration).Create(false, true);
            return configuration.BuildSessionFactory();
        }
    }
}
