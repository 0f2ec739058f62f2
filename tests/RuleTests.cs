/*
 * In-memory checks, with no database, of the entity behaviour that the persistence tests depend
 * on.
 */
using System.Collections.Generic;
using Xunit;

namespace Pegasus.Backend.Core.DataObjects.Tests
{
    /// <summary>
    /// The in-memory rules that the jobs rest on.
    /// </summary>
    public class RuleTests
    {
        private static readonly Dictionary<string, object> First = new Dictionary<string, object> { { "Replicates", 2 } };
        private static readonly Dictionary<string, object> Second = new Dictionary<string, object> { { "Replicates", 5 } };

        [Fact]
        public void BlobAndBlobDictionaryFollowTheLastValueSetAndIgnoreANullBlob()
        {
            var measurement = new Measurement { BlobDictionary = First };
            var setting = new Setting { BlobDictionary = First };

            // Setting Blob to null leaves the dictionary set earlier in place, so its bytes still
            // decode to First.
            measurement.Blob = null;
            setting.Blob = null;
            Assert.Equal(First, new Measurement { Blob = measurement.Blob }.BlobDictionary);
            Assert.Equal(First, new Setting { Blob = setting.Blob }.BlobDictionary);

            // A later dictionary replaces the earlier one, and the bytes follow it.
            measurement.BlobDictionary = Second;
            setting.BlobDictionary = Second;
            Assert.Equal(Second, new Measurement { Blob = measurement.Blob }.BlobDictionary);
            Assert.Equal(Second, new Setting { Blob = setting.Blob }.BlobDictionary);
        }

        [Fact]
        public void NullMethodBytesClearTheMethod()
        {
            var method = new ProteinMethod { Method = new ProteinMethodParametersInfo { Name = "BSA" } };

            // Unlike a null Blob, null MethodBytes clears the parameters.
            method.MethodBytes = null;

            Assert.Null(method.Method);
        }

        [Fact]
        public void ProteinMethodsDifferWhenOneParameterDiffers()
        {
            var method = new ProteinMethod { Method = new ProteinMethodParametersInfo { Name = "BSA", ExtCoeff = 0.667 } };
            // ExtCoeff differs by only 0.001, so equality must compare parameter values exactly.
            var other = new ProteinMethod { Method = new ProteinMethodParametersInfo { Name = "BSA", ExtCoeff = 0.668 } };

            Assert.NotEqual(method, other);
            // Equals against a different method type must return false rather than throw.
            Assert.False(method.Equals(new CustomMethod()));
        }
    }
}
