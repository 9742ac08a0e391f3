/*
 * Presents a contiguous window of an existing list as a fixed-size list of its own, holding only a
 * reference to the source plus a start offset and count. Each read or write through the view is
 * forwarded to the source at the view index plus the start offset, so writes reach the source
 * list. Members that would change the size throw NotSupportedException, keeping the window's
 * bounds fixed after construction. Enumeration walks the source from the start index through the
 * end index.
 */
using System.Collections.Generic;
using System.Linq;

namespace Keysight.Wfe.Common
{
    public partial class SubArray<T> : IList<T>
    {
        readonly int _StartIndex;
        /// <summary>
        /// Inclusive last source index: start 3 with count 4 gives 6; count 0 gives start minus 1,
        /// so enumeration yields nothing.
        /// </summary>
        readonly int _EndIndex;
        readonly int _Count;
        readonly IList<T> _Source;

        public SubArray(IList<T> source)
        {
            this._Source = source;
            this._StartIndex = 0;
            // Covers the whole source from index 0, using the count at construction time.
            this._Count = source.Count();
            this._EndIndex = this._StartIndex + this._Count - 1;
        }

        public SubArray(IList<T> source, int startIndex, int count)
        {
            this._Source = source;
            this._StartIndex = startIndex;
            this._Count = count;
            this._EndIndex = this._StartIndex + this._Count - 1;
        }

        #region IList<T> Members

        /// <summary>
        /// Not supported!
        /// </summary>
        public void Insert(int index, T item)
        {
            throw new System.NotSupportedException();
        }

        /// <summary>
        /// Not supported!
        /// </summary>
        public void RemoveAt(int index)
        {
            throw new System.NotSupportedException();
        }

        public T this[int index]
        {
            get
            {
                // Index 2 with start 5 reads source[7]; a negative index or one at or past the
                // count throws before the source is touched.
                if (index >= 0 && index < this._Count)
                    return this._Source[index + this._StartIndex];
                else
                    throw new System.IndexOutOfRangeException("index");
            }
            set
            {
                if (index >= 0 && index < this._Count)
                    this._Source[index + this._StartIndex] = value;
                else
                    throw new System.IndexOutOfRangeException("index");
            }
        }

        /// <summary>
        /// Not supported!
        /// </summary>
        public void Add(T item)
        {
            throw new System.NotSupportedException();
        }

        /// <summary>
        /// Not supported!
        /// </summary>
        public void Clear()
        {
            throw new System.NotSupportedException();
        }

        /// <summary>
        /// The index within the view of the first item equal to item, or -1.
        /// </summary>
        public int IndexOf(T item)
        {
            // The default comparer handles null items and uses IEquatable<T> where the type
            // provides it.
            EqualityComparer<T> comparer = EqualityComparer<T>.Default;
            for (int i = 0; i < this._Count; i++)
            {
                if (comparer.Equals(this._Source[i + this._StartIndex], item))
                    return i;
            }
            return -1;
        }

        public bool Contains(T item)
        {
            return (this.IndexOf(item) >= 0);
        }

        public void CopyTo(T[] array, int arrayIndex)
        {
            // Writes exactly count elements from arrayIndex onward; the target array's own bounds
            // check applies.
            for (int i = 0; i < this._Count; i++)
            {
                array[arrayIndex + i] = this._Source[i + this._StartIndex];
            }
        }

        public int Count
        {
            get { return this._Count; }
        }

        public bool IsReadOnly
        {
            get { return true; }
        }

        /// <summary>
        /// Not supported!
        /// </summary>
        /// <returns>NotSupportedException</returns>
        public bool Remove(T item)
        {
            throw new System.NotSupportedException();
        }

        #endregion

        #region IEnumerable<T> Members

        public IEnumerator<T> GetEnumerator()
        {
            // The source is read lazily, so changes made to it after enumeration starts are
            // visible.
            for (int i = this._StartIndex; i <= this._EndIndex; i++)
            {
                yield return this._Source[i];
            }
        }

        #endregion

        #region IEnumerable Members

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        #endregion

        public int Length
        {
            get { return Count; }
        }

        public T this[long index]
        {
            get
            {
                // The range check runs on the long value before the cast, so only indexes below
                // the count reach the int conversion.
                if (index >= 0 && index < _Count)
                    return _Source[(int)(index + _StartIndex)];
                else
                    throw new System.IndexOutOfRangeException("index");
            }
            set
            {
                if (index >= 0 && index < _Count)
                    _Source[(int)(index + _StartIndex)] = value;
                else
                    throw new System.IndexOutOfRangeException("index");
            }
        }

        /// <summary>
        /// Exposes the shared underlying list; changes made through it show in this view.
        /// </summary>
        public IList<T> Source
        {
            get { return _Source; }
        }
    }
}
