/*
 * Shrinks a float series for display by splitting it into buckets and keeping each bucket's
 * minimum and maximum in the order they occur, so that peaks survive the reduction.
 * GetOptimalBucketSize picks a bucket width from a target bucket count and narrows it until the
 * leftover tail is no more than half a bucket. The two public entry points then walk the full
 * buckets and the tail through GetMinMaxFromBucket. ReduceDataByReductionFactor works on the whole
 * collection with a target taken from a fraction, while GetDecimatedData works on an index range
 * with a fixed target and reports through the request object.
 */
namespace Keysight.Wfe.Common
{
    using System.Collections.ObjectModel;

    /// <summary>
    /// This class can be uesd to decimate the data
    /// 
    /// </summary>
    public class DecimatedData
    {
        /// <summary>
        /// The target bucket count is Data.Count times the factor. For example, 10000 points at 0.1
        /// give 1000 buckets of 10, so 2000 values come back, two per bucket. A factor that leaves
        /// fewer than two points per bucket gives a width of 1, and the data is copied unchanged.
        /// </summary>
        public static float[] ReduceDataByReductionFactor(ReadOnlyCollection<float> Data, decimal ReductionFactor)
        {
            //this is only to mimic what we would have seen in DecimateDatainTrace
            int indexFrom = 0;
            int indexTo = Data.Count;
            // At least one point is asked for, so a small count or factor still gives one bucket.
            int nExpectedDecimatedSamples = System.Math.Max(1, (int)(Data.Count * ReductionFactor));
            int resultSize;

            int lastbucketsize;
            int actualtotalsize = indexTo - indexFrom;
            int buckSize = GetOptimalBucketSize(actualtotalsize, out lastbucketsize, nExpectedDecimatedSamples);

            // Each full bucket yields a min and a max, so the size is twice the number of full
            // buckets. With a width of 1 every point is copied once and the tail is zero.
            if (buckSize > 1)
                resultSize = (actualtotalsize / buckSize) * 2;
            else
                resultSize = actualtotalsize;

            if (lastbucketsize > 0)
                resultSize += 2; //2 might be a bit excessive but okay.

            float[] arrDecimatedData = new float[resultSize];
            int iCount = 0;
            float max, min;
            bool minCameFirst;

            // p2 is kept after the loop because the tail length is the total modulo the width, so
            // the loop ends exactly at the first index of the tail.
            int p2;
            for (p2 = indexFrom; p2 < (indexTo - lastbucketsize); p2 += buckSize)
            {

                if (buckSize > 1)
                {
                    GetMinMaxFromBucket(ref Data, p2, buckSize, out min, out max, out minCameFirst);
                    if (minCameFirst)
                    {
                        arrDecimatedData[iCount++] = min;
                        arrDecimatedData[iCount++] = max;
                    }
                    else
                    {
                        arrDecimatedData[iCount++] = max;
                        arrDecimatedData[iCount++] = min;
                    }

                }
                else
                    arrDecimatedData[iCount++] = Data[p2];
            }
            if (lastbucketsize > 0)
            {
                // A one-point tail comes back as that point written twice, since
                // GetMinMaxFromBucket returns it as both min and max.
                GetMinMaxFromBucket(ref Data, p2, lastbucketsize, out min, out max, out minCameFirst);
                if (minCameFirst)
                {
                    arrDecimatedData[iCount++] = min;
                    arrDecimatedData[iCount++] = max;
                }
                else
                {
                    arrDecimatedData[iCount++] = max;
                    arrDecimatedData[iCount++] = min;
                }

            }

            return arrDecimatedData;
        }

        public static void GetDecimatedData(ReadOnlyCollection<float> Data, ref DecimatedDataRequest oDecimatedDataRequest)
        {
            // All outputs are set to defaults first, so no value from an earlier request on the
            // same object remains.
            oDecimatedDataRequest.Data = null;
            oDecimatedDataRequest.DecimationFactor = 1;
            oDecimatedDataRequest.Bucketsize = 1;
            oDecimatedDataRequest.nSamplesReturned = -1;
            oDecimatedDataRequest.nTotalSampleAvailable = -1;

            //Once this class is public this will be available out side
            int indexFrom = oDecimatedDataRequest.beginIdx;
            int indexTo = oDecimatedDataRequest.endIdx;

            int lastbucketsize;
            int actualtotalsize = indexTo - indexFrom;
            // The target is fixed at 1000 buckets, so a range of up to 1999 points comes back
            // unreduced with a width of 1.
            int buckSize = GetOptimalBucketSize(actualtotalsize, out lastbucketsize, 1000);

            int resultSize;
            if (buckSize > 1)
                resultSize = (actualtotalsize / buckSize) * 2;
            else
                resultSize = actualtotalsize;

            if (lastbucketsize > 0)
                resultSize += 2; //2 might be a bit excessive but okay.

            float[] arrDecimatedData = new float[resultSize];
            int iCount = 0;
            float max, min;
            bool minCameFirst;

            int p2;
            //Loop while dividing the data till we get 1000 points
            //Then multiply this 1000 points accoring to the bucket created.
            for (p2 = indexFrom; p2 < (indexTo - lastbucketsize); p2 += buckSize)
            {

                if (buckSize > 1)
                {
                    GetMinMaxFromBucket(ref Data, p2, buckSize, out min, out max, out minCameFirst);
                    if (minCameFirst)
                    {
                        arrDecimatedData[iCount++] = min;
                        arrDecimatedData[iCount++] = max;
                    }
                    else
                    {
                        arrDecimatedData[iCount++] = max;
                        arrDecimatedData[iCount++] = min;
                    }

                }
                else
                    arrDecimatedData[iCount++] = Data[p2];
            }
            if (lastbucketsize > 0)
            {
                GetMinMaxFromBucket(ref Data, p2, lastbucketsize, out min, out max, out minCameFirst);
                if (minCameFirst)
                {
                    arrDecimatedData[iCount++] = min;
                    arrDecimatedData[iCount++] = max;
                }
                else
                {
                    arrDecimatedData[iCount++] = max;
                    arrDecimatedData[iCount++] = min;
                }

            }

            oDecimatedDataRequest.nSamplesReturned = arrDecimatedData.Length;
            oDecimatedDataRequest.Bucketsize = buckSize;
            oDecimatedDataRequest.Data = arrDecimatedData;
            // This is input samples per returned value. For example, 25020 samples reduced to 2384
            // values gives about 10.5. An empty range returns no values and keeps the factor 1.
            if (arrDecimatedData.Length > 0)
                oDecimatedDataRequest.DecimationFactor = (decimal)actualtotalsize / arrDecimatedData.Length;
            // This counts the whole collection, not just the beginIdx to endIdx range that was
            // read.
            oDecimatedDataRequest.nTotalSampleAvailable = Data.Count;

            Data = null;
        }

        /// <summary>
        /// Scans the bucket once, and the strict comparisons keep the first position of each
        /// extreme. A bucket of equal values therefore puts both at the same index and reports the
        /// max first. The order flag lets callers write the pair in time order, keeping the
        /// direction of an edge.
        /// </summary>
        private static void GetMinMaxFromBucket(ref ReadOnlyCollection<float> Data, int indexfrom, int Bucketsize, out float omin, out float omax, out bool minCameFirst)
        {
            if (Bucketsize > 1)
            {
                float max = float.MinValue;
                float min = float.MaxValue;
                int iMaxPosition = 0;
                int iMinPosition = 0;
                for (int x = indexfrom; x < indexfrom + Bucketsize; x++)
                {
                    //loop through the trace instead of data
                    if (Data[x] < min) { min = Data[x]; iMinPosition = x; }
                    if (Data[x] > max) { max = Data[x]; iMaxPosition = x; }
                }

                if (iMinPosition < iMaxPosition)
                {
                    minCameFirst = true;
                }
                else
                {
                    minCameFirst = false;
                }

                omin = min;
                omax = max;

            }
            else
            {
                omin = Data[indexfrom];
                omax = Data[indexfrom];
                minCameFirst = true;
            }
        }

        /// <summary>
        /// Starts from ptcount / minDecPts, raised to 1 if it is 0. For example, 25020 points with
        /// 1000 give 25 and a tail of 20, which is more than half of 25. The width then drops to 23
        /// (tail 19) and then to 21 (tail 9), where it stops.
        /// </summary>
        public static int GetOptimalBucketSize(int ptcount, out int lastbucketsize, int minDecPts = 1000)
        {
            int buckSize = ptcount / minDecPts;
            if (buckSize == 0)
                buckSize = 1;
            lastbucketsize = 0;
            if (buckSize > 1)
            {
                lastbucketsize = ptcount % (buckSize);

                int loopcount = 0;
                // Each pass removes a ninth of the width by integer division. Widths below 9
                // therefore do not change, and the loop ends only at the 100-pass limit.
                while (lastbucketsize > 0 && (lastbucketsize > buckSize * 0.5) && ++loopcount < 100)
                {
                    /* there's no magic to this it's just to get last bucket large enough and the first bucket not too small. */
                    buckSize = buckSize - buckSize / 9;
                    lastbucketsize = ptcount % (buckSize);
                }
            }
            return buckSize;
        }

    }
}
