using System;

namespace Keysight.Wfe.Common
{
    public class DecimatedDataRequest
    {
        public int  nMaxPtSupportedOnChart; // Number of points on chart
        public int  beginIdx;   // Begin index from source data
        public int  endIdx;     // End index from source data
        public int  nSamplesReturned;    // Number of samples returned
        public int  Bucketsize;  // Decimation factor
        public decimal DecimationFactor;
        public float[] Data;

        public int nTotalSampleAvailable;    // Number of samples available
        public int nMaxSamplePossible;       // Maximum number of samples possible

        /// <summary>
        /// For example, beginIdx 100 and endIdx 350 give 250. The result is zero after Reset.
        /// </summary>
        public int Range()
        {
            return endIdx - beginIdx;
        }

        public DecimatedDataRequest()
        {
            Reset();
        }

        /// <summary>
        /// Leaves nMaxPtSupportedOnChart and Data unchanged, so a reused request keeps its chart
        /// limit and last returned array.
        /// </summary>
        public void Reset()
        {
            // A factor of 1 is the default here, while the counts and indices reset to zero.
            DecimationFactor = 1;
            beginIdx = 0;
            endIdx = 0;
            nSamplesReturned = 0;
            Bucketsize = 0;
            nTotalSampleAvailable = 0;
            nMaxSamplePossible = 0;
        }
    }
}
