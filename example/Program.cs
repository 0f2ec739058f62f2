/*
 * Takes an experiment name and optional tags from the command line, builds the experiment with one
 * measurement carrying a small blob dictionary, saves both in one transaction, and reads the
 * experiment back in a second session to print its name, tags, measurements and blob entries.
 * Returns 1 with a usage line when no arguments are given, else 0.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Pegasus.Backend.Core.DataObjects.Example
{
    /// <summary>
    /// Saves an experiment named by the arguments, with their tags and one measurement, and prints it read back.
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length == 0)
            {
                Console.WriteLine("Usage: dotnet run --project example -- \"<experiment name>\" [tag ...]");
                return 1;
            }

            // Building the factory also drops and recreates the schema, so each run starts from
            // empty tables.
            var factory = Database.CreateSessionFactory();
            var experiment = new Experiment
            {
                Id = Guid.NewGuid(),
                ExperimentName = args[0],
                StartTime = DateTime.Now,
                Tags = args.Skip(1).Select(name => new Tag { Name = name }).ToList()
            };
            var measurement = new Measurement
            {
                Id = Guid.NewGuid(),
                ExperimentId = experiment.Id,
                SampleName = "Sample 1",
                BlobDictionary = new Dictionary<string, object> { { "Absorbance260", 0.512 }, { "Replicates", 3 } }
            };
            // The measurement is linked to the experiment two ways: by its ExperimentId and
            // through the experiment's list.
            experiment.Measurements = new List<Measurement> { measurement };

            using (var session = factory.OpenSession())
            using (var transaction = session.BeginTransaction())
            {
                session.Save(experiment);
                session.Save(measurement);
                transaction.Commit();
            }

            // A fresh session makes these reads come from the database, not from the first
            // session's cached objects.
            using (var session = factory.OpenSession())
            {
                var loaded = session.Get<Experiment>(experiment.Id);
                Console.WriteLine($"Experiment: {loaded.ExperimentName}");
                Console.WriteLine($"Tags: {string.Join(", ", loaded.Tags.Select(tag => tag.Name))}");
                foreach (var saved in loaded.Measurements)
                {
                    Console.WriteLine($"Measurement: {saved.SampleName}");
                    foreach (var entry in saved.BlobDictionary)
                    {
                        Console.WriteLine($"  {entry.Key} = {entry.Value}");
                    }
                }
            }
            return 0;
        }
    }
}
