/*
 * Unit tests for the min/max decimation of float samples into buckets and the request object that
 * carries its result, a float list kept in a file in the working directory, a writable fixed-size
 * view over part of an array, and generated license keys that encode a feature. Expected values
 * are worked out by hand from small inputs, so bucket boundaries, leftovers and ordering show
 * directly in the assertions. DiskListTests changes the process's current directory and restores
 * it in Dispose.
 */
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Keysight.Wfe.Common.DiskBasedDataStructure;
using Xunit;

namespace Keysight.Wfe.Common.Tests
{
    public class DecimationTests
    {
        [Fact]
        public void ReducesSamplesToBucketMinimaAndMaxima()
        {
            // Ten thousand points of a slow sine, so neighbouring buckets have clearly different
            // extremes.
            float[] samples = Enumerable.Range(0, 10000).Select(i => (float)Math.Sin(i / 100.0)).ToArray();

            // The expected 2000 values are 1000 pairs, one min and one max for each bucket of ten
            // samples, as the next assertions check on the first bucket.
            float[] reduced = DecimatedData.ReduceDataByReductionFactor(new ReadOnlyCollection<float>(samples), 0.1m);

            Assert.Equal(2000, reduced.Length);
            // The sine rises over the first ten samples, so the min comes before the max and index
            // 0 holds the min.
            Assert.Equal(samples.Take(10).Min(), reduced[0]);
            Assert.Equal(samples.Take(10).Max(), reduced[1]);
        }

        [Fact]
        public void BucketSizeShrinksUntilTheLeftoverIsAtMostHalfABucket()
        {
            int leftover;
            // 25020 = 1191 × 21 + 9, and the leftover of 9 is no more than half of 21.
            Assert.Equal(21, DecimatedData.GetOptimalBucketSize(25020, out leftover));
            Assert.Equal(9, leftover);
            // 999 samples give bucket size 1 with nothing left over.
            Assert.Equal(1, DecimatedData.GetOptimalBucketSize(999, out leftover));
            Assert.Equal(0, leftover);
            // With the third argument 2, seven samples split as 2 × 3 + 1, so the leftover of 1
            // stays within half of 3.
            Assert.Equal(3, DecimatedData.GetOptimalBucketSize(7, out leftover, 2));
            Assert.Equal(1, leftover);
        }

        [Fact]
        public void KeepsTheOrderOfMinAndMaxAndAddsTheLeftoverBucket()
        {
            float[] samples = { 1, 5, 3, 9, 2, 4, 7 };

            // With factor 0.3 the seven samples form buckets of three: {1,5,3} gives 1 then 5,
            // {9,2,4} gives 9 then 2 because its max comes first, and the leftover {7} adds 7
            // twice.
            float[] reduced = DecimatedData.ReduceDataByReductionFactor(new ReadOnlyCollection<float>(samples), 0.3m);

            Assert.Equal(new float[] { 1, 5, 9, 2, 7, 7 }, reduced);
        }

        [Fact]
        public void TinyOrEmptyInputsGiveOneBucketOrNone()
        {
            float[] samples = { 3, 1, 4, 1, 5 };

            // Five samples fit in one bucket, giving just its min 1 and max 5; an empty input
            // gives an empty array, not a pair.
            Assert.Equal(new float[] { 1, 5 }, DecimatedData.ReduceDataByReductionFactor(new ReadOnlyCollection<float>(samples), 0.1m));
            Assert.Empty(DecimatedData.ReduceDataByReductionFactor(new ReadOnlyCollection<float>(new float[0]), 0.1m));
        }

        [Fact]
        public void GetDecimatedDataReadsOnlyTheRequestedRangeAndFillsTheRequest()
        {
            // Everything outside indices 5..2007 is 1e6, so any read past the requested range
            // would show up in the data.
            float[] samples = Enumerable.Repeat(1e6f, 2010).ToArray();
            // Inside the range the signs alternate, so each two-sample bucket has its min and max
            // in a known order.
            for (int i = 5; i < 2008; i++)
                samples[i] = i % 2 == 0 ? i : -i;
            DecimatedDataRequest request = new DecimatedDataRequest { beginIdx = 5, endIdx = 2008 };

            // 2003 samples with bucket size 2 make 1001 full buckets and a leftover of one, so
            // 1002 pairs give 2004 values and a factor of 2003/2004.
            DecimatedData.GetDecimatedData(new ReadOnlyCollection<float>(samples), ref request);

            Assert.Equal(2, request.Bucketsize);
            Assert.Equal(2004, request.nSamplesReturned);
            Assert.Equal(2004, request.Data.Length);
            Assert.Equal(2003m / 2004m, request.DecimationFactor);
            Assert.Equal(2010, request.nTotalSampleAvailable);
            // Bucket {5, 6} holds -5 and 6 and bucket {7, 8} holds -7 and 8, each kept in position
            // order.
            Assert.Equal(new float[] { -5, 6, -7, 8 }, request.Data.Take(4).ToArray());
            // The single leftover sample at index 2007 is -2007, repeated as both min and max.
            Assert.Equal(new float[] { -2007, -2007 }, request.Data.Skip(2002).ToArray());
            Assert.DoesNotContain(1e6f, request.Data);
        }

        [Fact]
        public void RequestRangeAndReset()
        {
            float[] data = { 1 };
            DecimatedDataRequest request = new DecimatedDataRequest
            {
                beginIdx = 100, endIdx = 350, nMaxPtSupportedOnChart = 500, Data = data, DecimationFactor = 3, Bucketsize = 6
            };
            // Range is endIdx minus beginIdx: 350 − 100 = 250.
            Assert.Equal(250, request.Range());

            // Reset clears the range and the decimation results but keeps the chart limit and the
            // same Data array reference.
            request.Reset();

            Assert.Equal(0, request.Range());
            Assert.Equal(1m, request.DecimationFactor);
            Assert.Equal(0, request.Bucketsize);
            Assert.Equal(500, request.nMaxPtSupportedOnChart);
            Assert.Same(data, request.Data);
        }
    }

    public class DiskListTests : IDisposable
    {
        /// <summary>
        /// A random folder under the temp path, so each test instance writes its files in a
        /// directory of its own.
        /// </summary>
        private readonly string _folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        private readonly string _previous = Directory.GetCurrentDirectory();

        public DiskListTests()
        {
            Directory.CreateDirectory(_folder);
            // The folder becomes the current directory because the DiskList files are expected to
            // appear there, as the assertion on Directory.GetFiles checks.
            Directory.SetCurrentDirectory(_folder);
        }

        public void Dispose()
        {
            // Restored first, so the folder is no longer the current directory when it is deleted
            // with its files.
            Directory.SetCurrentDirectory(_previous);
            Directory.Delete(_folder, true);
        }

        [Fact]
        public void KeepsFloatsInAFileThroughAddInsertAndJoin()
        {
            DiskList list = new DiskList(new float[] { 1, 2, 3 });
            list.AddRange(new float[] { 4, -5 });
            // InsertRange at 1 puts 9 and 8 after the first value, and adding an empty array
            // changes nothing.
            list.InsertRange(1, new float[] { 9, 8 });
            list.AddRange(new float[0]);

            Assert.Equal(new float[] { 1, 9, 8, 2, 3, 4, -5 }, list.GetFloats().ToArray());
            Assert.Equal(7, list.DataPointCount);
            Assert.Equal(-5, list.Min());
            Assert.Equal(9, list.Max());
            Assert.NotEmpty(Directory.GetFiles(_folder));

            DiskList other = new DiskList(new float[] { 20, -30 });
            // The two-list constructor puts the first list's values before the second's.
            DiskList joined = new DiskList(other, list);
            Assert.Equal(new float[] { 20, -30, 1, 9, 8, 2, 3, 4, -5 }, joined.GetFloatsList().ToArray());
            Assert.Equal(-30, joined.Min());
            Assert.Equal(20, joined.Max());

            // AddRange also takes another DiskList and appends its values after the existing ones.
            other.AddRange(list);
            Assert.Equal(9, other.DataPointCount);
            Assert.Equal(new float[] { 20, -30, 1, 9, 8, 2, 3, 4, -5 }, other.GetFloats().ToArray());
        }

        [Fact]
        public void ANewListIgnoresAnOldFileOfTheSameName()
        {
            DiskList first = new DiskList(new float[] { 1 });
            // Exactly one file exists now, and its name ends in a number before ".raw".
            string used = Directory.GetFiles(_folder).Single();
            int number = int.Parse(Regex.Match(used, @"(\d+)\.raw$").Groups[1].Value);
            // A 40-byte file is written under the next number, a name a following list could use.
            File.WriteAllBytes(Regex.Replace(used, @"\d+(?=\.raw$)", (number + 1).ToString()), new byte[40]);

            // The new list must hold its own two values and not read back the stale bytes, while
            // the first list keeps its value.
            DiskList next = new DiskList(new float[] { 2, 3 });

            Assert.Equal(new float[] { 2, 3 }, next.GetFloats().ToArray());
            Assert.Equal(new float[] { 1 }, first.GetFloats().ToArray());
        }
    }

    public class SubArrayTests
    {
        /// <summary>
        /// Source values equal their indices, so view contents show which source elements they map
        /// to.
        /// </summary>
        private readonly int[] _source = Enumerable.Range(0, 10).ToArray();

        [Fact]
        public void ViewsARangeOfTheSource()
        {
            // A view of four elements starting at source index 3, covering source 3..6.
            SubArray<int> view = new SubArray<int>(_source, 3, 4);
            int[] copy = new int[6];

            // Writes through the int and long indexers land in the source at offset 3: view 1 is
            // source 4, view 3 is source 6.
            view[1] = 40;
            view[3L] = 60;
            view.CopyTo(copy, 2);

            Assert.Equal(40, _source[4]);
            Assert.Equal(60, _source[6]);
            Assert.Equal(new[] { 3, 40, 5, 60 }, view.ToArray());
            Assert.Equal(new[] { 0, 0, 3, 40, 5, 60 }, copy);
            Assert.Equal(4, view.Length);
            // Without offset and count the view covers the whole source.
            Assert.Equal(10, new SubArray<int>(_source).Count);
            // IndexOf is relative to the view: 5 sits at source 5, which is view 2.
            Assert.Equal(2, view.IndexOf(5));
            Assert.True(view.Contains(40));
            // 2 and 7 exist in the source but lie outside the view, so Contains is false.
            Assert.False(view.Contains(2));
            Assert.False(view.Contains(7));
        }

        [Fact]
        public void ThrowsOutsideTheViewAndForChangesOfSize()
        {
            SubArray<int> view = new SubArray<int>(_source, 3, 4);

            // Index 4 is one past the view's last element even though source index 7 exists.
            Assert.Throws<IndexOutOfRangeException>(() => view[4]);
            Assert.Throws<IndexOutOfRangeException>(() => view[-1] = 1);
            Assert.Throws<IndexOutOfRangeException>(() => view[4L]);
            Assert.Throws<IndexOutOfRangeException>(() => view[-1L] = 1);
            // Members that would change the length throw NotSupportedException, as for a
            // fixed-size array.
            Assert.Throws<NotSupportedException>(() => view.Insert(0, 1));
            Assert.Throws<NotSupportedException>(() => view.RemoveAt(0));
            Assert.Throws<NotSupportedException>(() => view.Add(1));
            Assert.Throws<NotSupportedException>(() => view.Clear());
            Assert.Throws<NotSupportedException>(() => view.Remove(3));
        }
    }

    public class LicenseKeyTests
    {
        private static readonly Regex Format = new Regex("^([2-9A-HJ-NP-Z]{4}-){3}[2-9A-HJ-NP-Z]{4}$");
        /// <summary>
        /// One shared instance used by every test in this class.
        /// </summary>
        private readonly ILicenseKeyManager _keys = LicenseKeyManager.Instance;

        [Theory]
        [InlineData(enumFeature.eFeature34830A)]
        [InlineData(enumFeature.eFeature34832A)]
        [InlineData(enumFeature.eFeature33503A)]
        public void KeysCarryTheirFeature(enumFeature feature)
        {
            string key = _keys.GenerateKey(feature);

            Assert.Matches(Format, key);
            Assert.Equal(feature, _keys.GetFeatureFromKey(key));
            Assert.Equal(feature, _keys.GetFeatureFromKeyFast(key));
            // Assert.Throws checks the exact type, so the date lookup must throw a plain Exception
            // for a key without a date.
            Assert.Throws<Exception>(() => _keys.GetDateFromKey(key));
        }

        [Fact]
        public void HostKeysAreRepeatableForOneHost()
        {
            string key = _keys.GenerateKey(enumFeature.eFeature34832A, "ABC123XYZ");

            Assert.Matches(Format, key);
            // The same feature and host string give the same key, while a one-character change in
            // the host changes it.
            Assert.Equal(key, _keys.GenerateKey(enumFeature.eFeature34832A, "ABC123XYZ"));
            Assert.NotEqual(key, _keys.GenerateKey(enumFeature.eFeature34832A, "ABC124XYZ"));
            Assert.Equal(enumFeature.eFeature34832A, _keys.GetFeatureFromKey(key));
        }

        [Fact]
        public void DistributorKeysCarryTodaysDate()
        {
            string key = _keys.GenerateKey(enumFeature.eFeature33503A_Distributor);

            Assert.Equal(enumFeature.eFeature33503A_Distributor, _keys.GetFeatureFromKey(key));
            // Distributor keys encode the date they were generated, here today.
            Assert.Equal(DateTime.Today, _keys.GetDateFromKey(key));
        }

        [Fact]
        public void AChangedCharacterOrAWrongLengthIsInvalid()
        {
            string key = _keys.GenerateKey(enumFeature.eFeature33503A);

            // Every non-hyphen character is swapped in turn for Z, or Y when it already is Z, and
            // each changed key must decode as eInvalid.
            for (int i = 0; i < key.Length; i++)
            {
                if (key[i] == '-') continue;
                string changed = key.Substring(0, i) + (key[i] == 'Z' ? 'Y' : 'Z') + key.Substring(i + 1);
                Assert.Equal(enumFeature.eInvalid, _keys.GetFeatureFromKey(changed));
            }
            // An extra character makes the key invalid, and dropping the first one makes the date
            // lookup throw.
            Assert.Equal(enumFeature.eInvalid, _keys.GetFeatureFromKey(key + "A"));
            Assert.Throws<Exception>(() => _keys.GetDateFromKey(key.Substring(1)));
        }
    }
}
