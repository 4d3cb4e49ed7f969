using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;

using FIBUExport.Common;

namespace FIBUExport.Transformation.Export
{
	/// <summary>
	/// Persisted as XML in swiftop.xml under the configured config path; the element names below
	/// are the file format, so renaming them breaks reading existing pools.
	/// </summary>
	[XmlRoot("SwiftPaymentPool")]
	public class SwiftPaymentPool
	{
		/// <summary>
		/// Set only by Deserialize, so Serialize writes to the path resolved at the last Reload.
		/// </summary>
		static string filename = string.Empty;

		static SwiftPaymentPool instance = null;


		public SwiftPaymentPool()
		{
			this.FileHashList = new List<string>();
			this.Payments = new List<SwiftPayment>();
			this.Bookings = new List<SwiftBooking>();
		}

		/// <summary>
		/// Lazily loads the pool on first access; a missing file yields an empty pool rather than
		/// null.
		/// </summary>
		public static SwiftPaymentPool Instance
		{
			get
			{
				if (SwiftPaymentPool.instance == null)
					SwiftPaymentPool.Reload();
				return SwiftPaymentPool.instance;
			}
		}

		/// <summary>
		/// Replaces the shared instance, so references obtained earlier keep pointing at the old
		/// object.
		/// </summary>
		public static void Reload()
		{
			SwiftPaymentPool.instance = SwiftPaymentPool.Deserialize();
			if (SwiftPaymentPool.instance == null)
				SwiftPaymentPool.instance = new SwiftPaymentPool();
		}

		#region Methods Payment

		/// <summary>
		/// Payments are matched by the MD5 hash of their underlying bank item, not by reference, so
		/// two objects for the same item count as one.
		/// </summary>
		protected SwiftPayment Contains(SwiftPayment item)
		{
			return this.Payments.FirstOrDefault(x => x.SwiftBooking.SwiftUmsatz.HashMD5Hex == item.SwiftBooking.SwiftUmsatz.HashMD5Hex);
		}


		/// <summary>
		/// Remove item from list.
		/// </summary>
		/// <returns>
		/// true if the item was removed.
		/// false if the item was not found int the list.
		/// </returns>
		protected bool Remove(SwiftPayment item)
		{
			SwiftPayment foundItem = this.Contains(item);
			if (foundItem != null)
			{
				this.Payments.Remove(foundItem);
				return true;
			}
			return false;
		}


		/// <summary>
		/// Removing first makes a re-added payment replace the stored one, keeping one entry per
		/// hash.
		/// </summary>
		protected void Add(SwiftPayment newItem)
		{
			// make shure that the list does not contain item twice.
			this.Remove(newItem);

			this.Payments.Add(newItem);
		}


		/// <summary>
		/// Add items.
		/// </summary>
		public void AddRange(IEnumerable<SwiftPayment> items)
		{
			// Writes the whole pool to disk once after all items are added, even when the sequence
			// is empty.
			foreach (SwiftPayment item in items)
				this.Add(item);

			this.Serialize();
		}


		/// <summary>
		/// Remove items from list.
		/// </summary>
		public void RemoveRange(IEnumerable<SwiftPayment> items)
		{
			bool changed = false;
			foreach (SwiftPayment item in items)
				if (this.Remove(item))
					changed = true;

			// Only rewrites the file when at least one payment was actually found and removed.
			if (changed)
				Serialize();
		}

		#endregion


		#region Methods Booking

		/// <summary>
		/// Bookings are matched by the MD5 hash of their bank item.
		/// </summary>
		protected SwiftBooking Contains(SwiftBooking newItem)
		{
			return this.Bookings.FirstOrDefault(x => x.SwiftUmsatz.HashMD5Hex == newItem.SwiftUmsatz.HashMD5Hex);
		}


		/// <summary>
		/// Remove item from list.
		/// </summary>
		/// <returns>
		/// true if the item was removed.
		/// false if the item was not found int the list.
		/// </returns>
		protected bool Remove(SwiftBooking item)
		{
			SwiftBooking foundItem = this.Contains(item);
			if (foundItem != null)
			{
				this.Bookings.Remove(foundItem);
				return true;
			}
			return false;
		}


		protected void Add(SwiftBooking newItem)
		{
			// make shure that the list does not contain item twice.
			this.Remove(newItem);

			this.Bookings.Add(newItem);
		}


		/// <summary>
		/// Add items.
		/// </summary>
		public void AddRange(IEnumerable<SwiftBooking> items)
		{
			// Unlike the payment overload, this does not save to disk; the change persists only
			// with the next Serialize call. Duplicates within the passed items themselves are all
			// added, since removal runs before any of them are added.
			foreach (SwiftBooking item in items)
				this.Remove(item);

			// The items sequence is enumerated twice, so it must yield the same items both times.
			foreach (SwiftBooking item in items)
				this.Bookings.Add(item);
		}


		/// <summary>
		/// Remove items from list.
		/// </summary>
		public void RemoveRange(IEnumerable<SwiftBooking> items)
		{
			bool changed = false;
			foreach (SwiftBooking item in items)
				if (this.Remove(item))
					changed = true;

			if (changed)
				Serialize();
		}

		#endregion


		/// <summary>
		/// Also drops the file hashes, so files imported before may be imported again afterwards.
		/// </summary>
		public void Clear()
		{
			Payments.Clear();
			Bookings.Clear();
			FileHashList.Clear();
			Serialize();
		}
	

		/// <summary>
		/// Counts payments and bookings still held in the pool.
		/// </summary>
		public int OpenItemCount
		{
			get
			{
				return Payments.Count + Bookings.Count;
			}
		}

		#region Serialization

		/// <summary>
		/// Overwrites the file completely with the current state.
		/// </summary>
		protected void Serialize()
		{
			StreamWriter sw = new StreamWriter(filename);
			XmlSerializer xser = new XmlSerializer(typeof(SwiftPaymentPool));
			xser.Serialize(sw, this);
			sw.Close();
		}


		/// <summary>
		/// Resolves and stores the file path as a side effect; returns null when no file exists
		/// yet.
		/// </summary>
		protected static SwiftPaymentPool Deserialize()
		{
			SwiftPaymentPool.filename = Path.Combine(FIBUExport.Configuration.MasterConfiguration.Instance.FibuPath.CONFIG_PATH, "swiftop.xml");
			if (File.Exists(filename))
			{
				XmlSerializer xser = new XmlSerializer(typeof(SwiftPaymentPool));
				StreamReader sr = new StreamReader(filename);
				SwiftPaymentPool sp = (SwiftPaymentPool)xser.Deserialize(sr);
				sr.Close();
				return sp;
			}
			return null;
		}

		#endregion


		#region Methods File

		/// <summary>
		/// Add files.
		/// </summary>
		/// <returns>
		/// Somthing shopuld be writen to disk.
		/// </returns>
		public bool AddFiles(IEnumerable<string> filenames)
		{
			// Files are identified by the SHA1 hash of their content, so a renamed copy of an
			// imported file is still recognized. Returns true only if a new hash was stored.
			bool changed = false;
			if (filenames != null)
			{
				foreach (string fn in filenames)
				{
					string hash = Util.GetSHA1Hash(fn);
					if (!this.FileHashList.Contains(hash))
					{
						this.FileHashList.Add(hash);
						changed = true;
					}
				}
			}

			if (changed)
				Serialize();

			return changed;

		}
		

		/// <summary>
		/// Remove files.
		/// </summary>
		/// <returns>
		/// Somthing shopuld be writen to disk.
		/// </returns>
		public bool RemoveFiles(IEnumerable<string> filenames)
		{
			// Returns true only if a stored hash was removed and the pool was saved.
			bool changed = false;
			if (this.FileHashList.Count > 0 && filenames != null)
			{
				foreach (string fn in filenames)
				{
					string hash = Util.GetSHA1Hash(fn);
					if (this.FileHashList.Contains(hash))
					{
						this.FileHashList.Remove(hash);
						changed = true;
					}
				}
			}

			if (changed)
				Serialize();

			return changed;
		}


		/// <summary>
		/// Check containing files.
		/// </summary>
		/// <returns>
		/// file list that are contained.
		/// </returns>
		public List<string> ContainFiles(IEnumerable<string> filenames)
		{
			// Returns the given names whose content hash is already stored, which marks them as
			// imported before; an empty pool or null input gives an empty list.
			List<string> res = new List<string>();
			if (this.FileHashList.Count > 0 && filenames != null)
			{
				foreach (string fn in filenames)
				{
					string hash = Util.GetSHA1Hash(fn);
					if (this.FileHashList.Contains(hash))
					{
						res.Add(fn);
					}
				}
			}

			return res;
		}

		#endregion


		#region Properties

		[XmlElement("FileHash")]
		public List<string> FileHashList
		{
			get; set;
		}

		[XmlElement("Payment", Type = typeof(SwiftPayment))]
		public List<SwiftPayment> Payments
		{
			get; set;
		}

		[XmlElement("Booking", Type = typeof(SwiftBooking))]
		public List<SwiftBooking> Bookings
		{
			get; set;
		}

		#endregion
	}
}
