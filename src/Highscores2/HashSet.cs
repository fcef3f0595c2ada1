/*
 * Stores class references in a fixed-size array of buckets, each holding a singly linked chain of
 * entries. Add and Member both pick a bucket from the hash code, then walk its chain comparing the
 * cached hash and reference identity. The enumerator yields each stored value once, bucket by
 * bucket.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Highscores2
{
	public class HashSet<T> : IEnumerable<T> where T : class
	{
		private Entry[] buckets;
		
		public HashSet()
			: this(256)
		{
		}
		
		public HashSet(int cap)	// >= 1
		{
			// The capacity must be a positive power of two because bucket selection masks the hash
			// with capacity minus one.
			if (cap <= 0 || (cap & (cap - 1)) != 0)
				throw new ArgumentException(RuntimeGuard.bx(195614961));
			buckets = new Entry[cap];
		}

		public void Clear()
		{
			buckets = new Entry[256];
		}
		
		public bool Member(T t)
		{
			int h = t.GetHashCode();
			// For example, with 256 buckets a hash of 1000 gives 1000 & 255 = 232; masking also
			// keeps negative hashes in range.
			int i = h & (buckets.Length - 1);
			for (Entry n = buckets[i]; n != null; n = n.Next)
			{
				if (n.Hash == h && n.Value == t)
					return true;
			}
			return false;
		}
		
		public bool Add(T t)
		{
			int h = t.GetHashCode();
			int i = h & (buckets.Length - 1);
			return Insert(ref buckets[i], h, t);	
		}
		
		/// <summary>
		/// Recurses down the chain through ref links, so a new entry is written straight into the
		/// empty slot at the end. It returns false when the same reference is already present.
		/// </summary>
		static bool Insert(ref Entry n, int h, T t)
		{
			if (n == null)
			{
				n = new Entry();
				n.Hash = h;
				n.Value = t;
				return true;
			}
			else if (n.Hash == h && n.Value == t)
				return false;
			else
				return Insert(ref n.Next, h, t);
		}
		
		public IEnumerator<T> GetEnumerator()
		{
			return new Enumerator(buckets);
		}
		
		IEnumerator IEnumerable.GetEnumerator()
		{
			return new Enumerator(buckets);
		}
		
		sealed class Entry
		{
			public int Hash;
			public T Value;
			public Entry Next;
		}
		
		struct Enumerator : IEnumerator<T>
		{
			private Entry[] buckets;
			private int i;
			private Entry n;
			
			internal Enumerator(Entry[] buckets)
			{
				this.buckets = buckets;
				i = 0;
				n = null;
			}
			
			public T Current
			{
				get { return n.Value; }
			}
			
			public void Dispose()
			{
			}
			
			object System.Collections.IEnumerator.Current
			{
				get { return n.Value; }
			}
			
			/// <summary>
			/// Moves along the current chain, then scans forward for the next non-empty bucket.
			/// Current is only valid after this returns true.
			/// </summary>
			public bool MoveNext()
			{
				if (n != null)
					n = n.Next;
				while (n == null && i < buckets.Length)
				{
					n = buckets[i++];
				}
				return n != null;
			}
			
			public void Reset()
			{
				n = null;
				i = 0;
			}
		}
	}
}
