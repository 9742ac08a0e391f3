using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Collections.ObjectModel;

namespace Keysight.Wfe.Common.DiskBasedDataStructure
{
    //List of floats
    public class DiskList
    {
        /// <summary>
        /// Shared by every instance and never reset, so file names stay unique within one process
        /// run only; a file left under the same name by an earlier run is deleted when the name is
        /// taken for a new list.
        /// </summary>
        private static int counter = 0;
        private const int Size_Of_Float = sizeof(float);
        private static string _path = @"C:\testBin";
        /// <summary>
        /// To be used for creating unique names for bin files.
        /// </summary>
        /// <returns></returns>
        private string CreateFileName()
        {
            // For example, the third name created is C:\testBin\3.raw. The folder is made if it
            // is missing.
            counter++;
            Directory.CreateDirectory(_path);
            return _path + "\\" + counter + ".raw";
        }

        /// <summary>
        /// Internal constructor needed to initialize data from an existing file
        /// </summary>
        /// <param name="filename"></param>
        /// <param name="fs"></param>
        private void ReInit(string filename, FileStream fs)
        {
            _fileName = filename;
        }
        private void Init()
        {
            _fileName = CreateFileName();
            DeInit();
        }

        private void DeInit()
        {
            if (File.Exists(_fileName))
                File.Delete(_fileName);
        }

        /// <summary>
        /// The backing file is deleted only when the finalizer runs, so it stays on disk until this
        /// object is collected.
        /// </summary>
        ~DiskList()
        {
            DeInit();
        }

        //Added, to get access to the absolute path of the file
        internal string FileName()
        {
            return this._fileName;
        }
        private string _fileName;

        /// <summary>
        /// Starting from the extremes lets the first AddRange replace both bounds; while empty,
        /// Min() is float.MaxValue and Max() is float.MinValue.
        /// </summary>
        private float _fmin = float.MaxValue;
        private float _fmax = float.MinValue;
        private int _dpCount = 0;

        private DiskList()
        {

        }
        public DiskList(float[] dDataPoints)
        {
            Init();
            AddRange(dDataPoints);
        }

        private FileStream GetFileStream()
        {
            FileMode mode = FileMode.OpenOrCreate;

            return new FileStream(_fileName, mode, FileAccess.ReadWrite);
        }
        public void AddRange(float[] fdata)
        {
            // An empty array returns before any file is opened, and Max()/Min() on an empty array
            // would throw.
            if (fdata.Length == 0)
                return;
            using (BinaryWriter bw = new BinaryWriter(GetFileStream()))
            {
                // Four bytes per float, so 1000 samples become a 4000-byte block appended at the
                // end of the file.
                byte[] b = new byte[fdata.Length * Size_Of_Float];
                Buffer.BlockCopy(fdata, 0, b, 0, b.Length);
                bw.BaseStream.Seek(0, SeekOrigin.End);
                bw.Write(b, 0, b.Length);
            }

            _dpCount += fdata.Length;
            // Bounds are kept running so Min() and Max() never have to read the file back.
            _fmax = fdata.Max() > Max() ? fdata.Max() : Max();
            _fmin = fdata.Min() < Min() ? fdata.Min() : Min();
        }
        public void InsertRange(int index, float[] fdata)
        {
            if (fdata.Length == 0)
                return;
            string filename = CreateFileName();
            // Insertion writes a complete new file: the prefix before index, the new samples, then
            // the rest of the old data.
            FileStream newfs = new FileStream(filename,
                                                            FileMode.Create,
                                                            FileAccess.ReadWrite);
            using (BinaryWriter bw = new BinaryWriter(newfs))
            {
                byte[] b1 = GetBytes(); //this call will close the FileStream of parent
                // index counts samples and must lie between 0 and DataPointCount, or these writes
                // go past the buffer.
                bw.Write(b1, 0, index * Size_Of_Float);
                byte[] b2 = new byte[fdata.Length * Size_Of_Float];
                Buffer.BlockCopy(fdata, 0, b2, 0, b2.Length);
                bw.Write(b2);
                bw.Write(b1, index * Size_Of_Float, (DataPointCount - index) * Size_Of_Float);
            }

            // The count grows only after the new file is fully written, because the write above
            // still needs the old count.
            _dpCount = DataPointCount + fdata.Length;
            _fmax = fdata.Max() > Max() ? fdata.Max() : Max();
            _fmin = fdata.Min() < Min() ? fdata.Min() : Min();
            //Cleanup old non existant data at path
            DeInit();
            //Update filename to new data path
            ReInit(filename, newfs);
        }

        /// <summary>
        /// Builds a new file holding all of Od1's samples followed by all of Od2's.
        /// </summary>
        public DiskList(DiskList Od1, DiskList Od2)
        {
            Init();
            using (BinaryWriter bw = new BinaryWriter(GetFileStream()))
            {
                byte[] b = Od1.GetBytes();
                bw.Write(b);
                b = Od2.GetBytes();
                bw.Write(b);
            }

            _dpCount = Od1.DataPointCount + Od2.DataPointCount;
            _fmax = Od1.Max() > Od2.Max() ? Od1.Max() : Od2.Max();
            _fmin = Od1.Min() < Od2.Min() ? Od1.Min() : Od2.Min();
        }

        internal byte[] GetBytes()
        {
            using (BinaryReader br = new BinaryReader(GetFileStream()))
            {
                // Reads only DataPointCount samples, so bytes in the file beyond that count are
                // ignored.
                return br.ReadBytes(DataPointCount * Size_Of_Float);
            }
        }

        public ReadOnlyCollection<float> GetFloats()
        {
            return new ReadOnlyCollection<float>(GetFloatsList());
        }
        public IList<float> GetFloatsList()
        {
            byte[] b = GetBytes();
            float[] data = new float[DataPointCount];
            // Copies the raw bytes straight into floats, matching the layout AddRange writes.
            Buffer.BlockCopy(b, 0, data, 0, b.Length);
            return data.ToList();
        }
        public int DataPointCount
        {
            get { return _dpCount; }
        }
        public float Min()
        {
            return _fmin;
        }
        public float Max()
        {
            return _fmax;
        }

        public void AddRange(DiskList Od1)
        {
            using (BinaryWriter bw = new BinaryWriter(GetFileStream()))
            {
                byte[] b = Od1.GetBytes();
                bw.BaseStream.Seek(0, SeekOrigin.End);
                bw.Write(b, 0, b.Length);
            }
            _dpCount += Od1.DataPointCount;
            _fmax = Od1.Max() > Max() ? Od1.Max() : Max();
            _fmin = Od1.Min() < Min() ? Od1.Min() : Min();
        }
        internal ReadOnlyCollection<float> GetDataPoints()
        {
            return GetFloats();
        }
    }
}
