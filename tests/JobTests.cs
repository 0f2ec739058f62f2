/*
 * Round-trip tests for the persisted entities against the database the shared factory points at.
 * Each test saves entities through Save, reads them back through Load in a new session, and
 * compares them. Change loads a saved entity, edits it inside a committed transaction and reloads
 * it. This checks that in-place edits reach the database, including edits to blob dictionaries and
 * nested method parameters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using DataStorage.SharedObjects;
using Newtonsoft.Json;
using NHibernate;
using Pegasus.Backend.Core.DataObjects.Example;
using Pegasus.DataStorage.SharedObjects;
using Xunit;

namespace Pegasus.Backend.Core.DataObjects.Tests
{
    /// <summary>
    /// One test a job: saved in one session, read back in a new one.
    /// </summary>
    public class JobTests
    {
        /// <summary>
        /// Shared by all tests in the class; creating it drops and recreates the schema once, so
        /// the tests rely on fresh Guids rather than on empty tables.
        /// </summary>
        private static readonly ISessionFactory Factory = Database.CreateSessionFactory();
        /// <summary>
        /// A fixed value with no fractional seconds, so comparisons after a round trip do not
        /// depend on stored precision.
        /// </summary>
        private static readonly DateTime Noon = new DateTime(2026, 12, 11, 12, 0, 0);

        /// <summary>
        /// Saves every argument in order within one transaction; nothing is committed if any save
        /// throws.
        /// </summary>
        private static void Save(params object[] entities)
        {
            using (var session = Factory.OpenSession())
            using (var transaction = session.BeginTransaction())
            {
                foreach (var entity in entities)
                {
                    session.Save(entity);
                }
                transaction.Commit();
            }
        }

        /// <summary>
        /// Loading in a separate session means the returned object is built from the stored row,
        /// not from the instance that was saved.
        /// </summary>
        private static T SaveAndLoad<T>(T entity) where T : IEntity
        {
            Save(entity);
            return Load<T>(entity.Id);
        }

        private static T Load<T>(Guid id) where T : IEntity
        {
            using (var session = Factory.OpenSession())
            {
                return session.Get<T>(id);
            }
        }

        /// <summary>
        /// Loads the saved entity, changes it and commits, then reads it back in a new session.
        /// </summary>
        private static T Change<T>(T entity, Action<T> change) where T : IEntity
        {
            using (var session = Factory.OpenSession())
            using (var transaction = session.BeginTransaction())
            {
                // The change runs on the session's own persistent copy, so the commit is what
                // writes the edit.
                change(session.Get<T>(entity.Id));
                transaction.Commit();
            }
            return Load<T>(entity.Id);
        }

        [Fact]
        public void ExperimentKeepsItsTagsAndMeasurements()
        {
            var experiment = new Experiment
            {
                Id = Guid.NewGuid(),
                ExperimentName = "Lysate dilution",
                StartTime = Noon,
                Tags = new List<Tag> { new Tag { Name = "lysate" }, new Tag { Name = "BSA" } }
            };
            var measurements = new[]
            {
                new Measurement { Id = Guid.NewGuid(), ExperimentId = experiment.Id, SampleName = "S1" },
                new Measurement { Id = Guid.NewGuid(), ExperimentId = experiment.Id, SampleName = "S2" }
            };
            experiment.Measurements = measurements.ToList();
            Save(experiment, measurements[0], measurements[1]);

            using (var session = Factory.OpenSession())
            {
                var loaded = session.Get<Experiment>(experiment.Id);
                Assert.Equal("Lysate dilution", loaded.ExperimentName);
                Assert.Equal(Noon, loaded.StartTime);
                // Ordering both sides keeps the check independent of the order in which the
                // collections load.
                Assert.Equal(new[] { "BSA", "lysate" }, loaded.Tags.Select(t => t.Name).OrderBy(n => n));
                Assert.Equal(new[] { "S1", "S2" }, loaded.Measurements.Select(m => m.SampleName).OrderBy(n => n));
                // Each tag must point back to exactly this one experiment.
                Assert.All(loaded.Tags, tag => Assert.Equal(experiment.Id, Assert.Single(tag.Experiments).Id));
            }

            // deleting an experiment keeps the tags that another experiment shares
            var shared = new Tag { Name = "shared" };
            // Both experiments share one Tag instance and are saved together.
            var kept = new Experiment { Id = Guid.NewGuid(), Tags = new List<Tag> { shared } };
            var deleted = new Experiment { Id = Guid.NewGuid(), Tags = new List<Tag> { shared } };
            Save(kept, deleted);

            using (var session = Factory.OpenSession())
            using (var transaction = session.BeginTransaction())
            {
                session.Delete(session.Get<Experiment>(deleted.Id));
                transaction.Commit();
            }

            using (var session = Factory.OpenSession())
            {
                Assert.Null(session.Get<Experiment>(deleted.Id));
                // After the delete, the kept experiment still has exactly its one shared tag.
                Assert.Equal("shared", Assert.Single(session.Get<Experiment>(kept.Id).Tags).Name);
            }
        }

        [Fact]
        public void MeasurementKeepsEveryColumnAndItsBlobDictionary()
        {
            var measurement = new Measurement
            {
                Id = Guid.NewGuid(), ExperimentId = Guid.NewGuid(), BlankId = Guid.NewGuid(), AppType = "Protein A280",
                AppTypeSearchable = "proteina280", DateTime = Noon.Ticks, MeasurementType = "Sample", WibStatus = "OK",
                WibTypes = 3, ExperimentSetupId = Guid.NewGuid(), Concentration = 1.25, ExperimentName = "Lysate dilution",
                BenchSerialNumber = "AZY-1001", Label = "L1", SampleName = "S1", Tags = "lysate;BSA", UserName = "ann",
                BlobDictionary = new Dictionary<string, object>
                {
                    { "Absorbances", new[] { 0.51, 0.49 } }, { "Replicates", 2 }, { "BlankId", Guid.NewGuid() }, { "Note", null }
                }
            };

            // Saved first, in its own transaction, so an experiment with the measurement's
            // ExperimentId exists before the measurement is stored.
            Save(new Experiment { Id = measurement.ExperimentId });
            var loaded = SaveAndLoad(measurement);

            // Strict equivalence compares every public member on both sides, so a column left
            // unmapped or unread fails here.
            Assert.Equivalent(measurement, loaded, strict: true);
            // The blob values must come back with their types: 2 as Int32, the absorbances as
            // double[], the Guid as Guid, and the null entry as null.
            Assert.Equal(measurement.BlobDictionary, loaded.BlobDictionary);
            // Editing one dictionary entry in place and committing must persist it; 7 has to read
            // back as an Int32 to equal the expected literal.
            Assert.Equal(7, Change(measurement, saved => saved.BlobDictionary["Replicates"] = 7).BlobDictionary["Replicates"]);

            // a stored blob naming a type off the allowed list is not read
            var stored = Encoding.UTF8.GetBytes(
                "[\"System.Collections.Generic.Dictionary`2[[System.String],[System.Object]]\",{\"Firmware\":[\"System.Version\",\"1.2\"]}]");

            // Reading BlobDictionary from these bytes is expected to throw, because System.Version
            // fails IsAllowed even though the outer dictionary type passes.
            Assert.Throws<JsonSerializationException>(() => new Measurement { Blob = stored }.BlobDictionary);
        }

        [Fact]
        public void SettingKeepsNameAndValueAndConvertsItsBlob()
        {
            var setting = new Setting { Name = "Units", Value = "mg/ml", BlobDictionary = new Dictionary<string, object> { { "Decimals", 3 } } };

            var loaded = SaveAndLoad(setting);

            Assert.Equal(("Units", "mg/ml"), (loaded.Name, loaded.Value));
            Assert.Equal(setting.BlobDictionary, loaded.BlobDictionary);
            // As in the measurement test, an in-place dictionary edit must survive the commit and
            // reload.
            Assert.Equal(4, Change(setting, saved => saved.BlobDictionary["Decimals"] = 4).BlobDictionary["Decimals"]);
        }

        [Fact]
        public void MethodsKeepAuthorDateAndParameters()
        {
            var protein = new ProteinMethod
            {
                Id = Guid.NewGuid(), Author = "ann", CreationDate = Noon,
                Method = new ProteinMethodParametersInfo { Name = "BSA", ProteinSubType = "Standard", ExtCoeff = 43.824, MolWeight = 66.4, ExtCoeff1000 = 0.667 }
            };
            var colorimetrics = new ColorimetricsStandardDataMethod
            {
                Id = Guid.NewGuid(), Author = "bob", CreationDate = Noon,
                Method = new ColorimetricsStandardData
                {
                    StandardDataName = "BCA", ExperimentId = Guid.NewGuid(),
                    StandardDataInfos =
                    {
                        new ColorimetricStandardDataInfo { StandardId = "S1", Concentration = 0.5, CurveType = "Linear", ReplicateAbs = { 0.21, 0.22 } },
                        new ColorimetricStandardDataInfo { StandardId = "S2", Concentration = 1.0, CurveType = "Linear", ReplicateAbs = { 0.41 } }
                    }
                }
            };
            var custom = new CustomMethod { Id = Guid.NewGuid(), Author = "cy", CreationDate = Noon, Method = new CustomMethodParametersInfo() };
            var chemometric = new ChemometricMethod { Id = Guid.NewGuid(), Author = "di", CreationDate = Noon, Method = new ChemometricMethodParametersInfo() };
            var kinetics = new KineticsMethod { Id = Guid.NewGuid(), Author = "ed", CreationDate = Noon, Method = new KineticsMethodParametersInfo() };

            var loadedProtein = SaveAndLoad(protein);

            // Assert.Equal uses ProteinMethod's own equality, which RuleTests shows differs when
            // one parameter differs; the equivalence check then compares member by member.
            Assert.Equal(protein, loadedProtein);
            Assert.Equivalent(protein, loadedProtein, strict: true);
            // Changing a property of the nested parameters object, rather than replacing the
            // object, must still be saved.
            Assert.Equal("HSA", Change(protein, saved => saved.Method.Name = "HSA").Method.Name);
            Assert.Equivalent(colorimetrics, SaveAndLoad(colorimetrics), strict: true);
            // The parameter classes without members must round-trip too, coming back as a non-null
            // Method.
            Assert.Equivalent(custom, SaveAndLoad(custom), strict: true);
            Assert.Equivalent(chemometric, SaveAndLoad(chemometric), strict: true);
            Assert.Equivalent(kinetics, SaveAndLoad(kinetics), strict: true);
        }

        [Fact]
        public void DyeAndMicroArrayKeepEveryColumn()
        {
            var dye = new Dye
            {
                Id = Guid.NewGuid(), Name = "Cy3", Coefficient = 0.15, WaveLength = 550, Unit = "pmol/ul",
                Correction260 = 0.08, Correction280 = 0.09, IsLocked = true, IsActive = true, IsDefault = true, Sequence = 4
            };
            var microArray = new MicroArray
            {
                Id = Guid.NewGuid(), Name = "Alexa Fluor 647", Coefficient = 0.27, WaveLength = 650, Unit = "pmol/ul",
                Correction260 = 0.0, Correction280 = 0.03, IsLocked = false, IsActive = true
            };

            Assert.Equivalent(dye, SaveAndLoad(dye), strict: true);
            Assert.Equivalent(microArray, SaveAndLoad(microArray), strict: true);
        }

        [Fact]
        public void DigitalSignatureKeepsEveryColumn()
        {
            var signature = new DigitalSignature
            {
                Id = Guid.NewGuid(), ParentId = Guid.NewGuid(), Type = SignatureType.ProteinMethod, Signer = "ann",
                Reason = "Approved", SignedTime = Noon, Signature = new byte[] { 1, 2, 3, 250 }
            };

            // The byte 250 checks that values above 127 survive unchanged.
            Assert.Equivalent(signature, SaveAndLoad(signature), strict: true);
        }

        [Fact]
        public void ExperimentSetupGetsAnIdAndKeepsItsBlobData()
        {
            var setup = new ExperimentSetup
            {
                AppType = "Protein A280",
                BlobData = new Dictionary<string, object> { { "Pathlength", 10.0 }, { "Replicates", 3 } }
            };

            var loaded = SaveAndLoad(setup);

            // No Id is set before saving; the save must assign one to the original object.
            Assert.NotEqual(Guid.Empty, setup.Id);
            Assert.Equal("Protein A280", loaded.AppType);
            // 10.0 must return as a double and 3 as an Int32 for the two dictionaries to compare
            // equal.
            Assert.Equal(setup.BlobData, loaded.BlobData);
        }
    }
}
