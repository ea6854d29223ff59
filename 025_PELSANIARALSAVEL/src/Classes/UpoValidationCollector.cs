/*
 * Collects validation results of another kind in three capped lists (errors, warnings,
 * informations) and moves them to and from XML under the UpoValidationResult root. Entries come in
 * through Add or through the + operator, which merges copies of another collector's entries into
 * the left operand. Both follow the receiving instance's Enroll flags and Max caps, and the
 * counters they update back HasItems and StatusInfo. Its entries carry an encoding step: the UPO
 * text passed to the field-by-field Item constructor is stored as hexadecimal.
 */
namespace PELSANIA.RALSAVEL.Classes
{
	using System;
	using System.Collections.Generic;

	using PELSANIA.RALSAVEL.Interfaces;

	using System.ComponentModel;
	using System.ComponentModel.DataAnnotations;
	using System.IO;
	using System.Xml;
	using System.Xml.Serialization;

	/// <summary>
	/// The counters, caps and DataCzas are attributes of the root element; the three lists become
	/// child elements named Warnings, Errors and Infos, each holding Item elements.
	/// </summary>
	[XmlRoot("UpoValidationResult")]
	public class UpoValidationCollector : IValidationCollector
	{
		private bool enrollWarnings = true;
		private bool enrollErrors = true;
		private bool enrollInfos = true;
		/// <summary>
		/// A cap of 0 disables the limit; any other value bounds the stored list but, for merges,
		/// not the counter.
		/// </summary>
		private uint maxWarnings = 1000;
		private uint maxErrors = 1000;
		private uint maxInfos = 1000;

		[XmlAttribute("DataCzas", DataType = "dateTime")]
		public DateTime DataCzas = DateTime.Now;

		/// <summary>
		/// Not serialized, so these flags return to true after a round trip through XML.
		/// </summary>
		[XmlIgnore]
		public bool EnrollWarnings
		{
			get { return enrollWarnings; }
			set { enrollWarnings = value; }
		}
		[XmlIgnore]
		public bool EnrollErrors
		{
			get { return enrollErrors; }
			set { enrollErrors = value; }
		}
		[XmlIgnore]
		public bool EnrollInfos
		{
			get { return enrollInfos; }
			set { enrollInfos = value; }
		}

		[XmlAttribute("WarningsCount", DataType = "unsignedInt")]
		public uint WarningsCount { get; set; }
		[XmlAttribute("ErrorsCount", DataType = "unsignedInt")]
		public uint ErrorsCount { get; set; }
		[XmlAttribute("InfosCount", DataType = "unsignedInt")]
		public uint InfosCount { get; set; }

		[XmlAttribute("MaxWarnings", DataType = "unsignedInt")]
		public uint MaxWarnings
		{
			get { return maxWarnings; }
			set { maxWarnings = value; }
		}
		[XmlAttribute("MaxErrors", DataType = "unsignedInt")]
		public uint MaxErrors
		{
			get { return maxErrors; }
			set { maxErrors = value; }
		}
		[XmlAttribute("MaxInfos", DataType = "unsignedInt")]
		public uint MaxInfos
		{
			get { return maxInfos; }
			set { maxInfos = value; }
		}

		[XmlArray("Warnings")]
		[XmlArrayItem("Item")]
		public List<Item> Warnings { get; set; }
		[XmlArray("Errors")]
		[XmlArrayItem("Item")]
		public List<Item> Errors { get; set; }
		[XmlArray("Infos")]
		[XmlArrayItem("Item")]
		public List<Item> Infos { get; set; }

		/// <summary>
		/// Shared lazily created serializer used by all four serialize and deserialize methods.
		/// </summary>
		[XmlIgnore]
		static XmlSerializer serializer = null;
		[XmlIgnore]
		static public XmlSerializer Serializer
		{
			get
			{
				if (serializer == null)
					serializer = new XmlSerializer(typeof(UpoValidationCollector));
				return serializer;
			}
		}


		/// <summary>
		/// The lists must exist before Clear runs; deserialization also goes through here and then
		/// replaces counters and lists with the stored ones.
		/// </summary>
		public UpoValidationCollector()
		{
			Warnings = new List<Item>();
			Errors = new List<Item>();
			Infos = new List<Item>();

			Clear();
		}

		~UpoValidationCollector()
		{
			Warnings = null;
			Errors = null;
			Infos = null;
		}

		/// <summary>
		/// Operator dodawania wyników do wyników
		/// </summary>
		/// <param name="baseCollector">Kolekcjoner do którego dodawane są wyniki</param>
		/// <param name="addedCollector">Kolekcjoner, z którego pobierane są wyniki do dodania</param>
		public static UpoValidationCollector operator +(UpoValidationCollector baseCollector, UpoValidationCollector addedCollector)
		{
			if (baseCollector.EnrollErrors)
			{
				// Entries beyond MaxErrors are counted but not stored. Example: a cap of 2, one
				// stored error and three merged errors leave 2 items and ErrorsCount 4.
				foreach (Item item in addedCollector.Errors)
				{
					if (baseCollector.MaxErrors == 0 || baseCollector.Errors.Count < baseCollector.MaxErrors)
						baseCollector.Errors.Add(new Item(item));
					baseCollector.ErrorsCount++;
				}
			}
			if (baseCollector.EnrollWarnings)
			{
				foreach (Item item in addedCollector.Warnings)
				{
					if (baseCollector.MaxWarnings == 0 || baseCollector.Warnings.Count < baseCollector.MaxWarnings)
						baseCollector.Warnings.Add(new Item(item));
					baseCollector.WarningsCount++;
				}
			}
			// A disabled kind skips both storing and counting of the merged entries.
			if (baseCollector.EnrollInfos)
			{
				foreach (Item item in addedCollector.Infos)
				{
					if (baseCollector.MaxInfos == 0 || baseCollector.Infos.Count < baseCollector.MaxInfos)
						baseCollector.Infos.Add(new Item(item));
					baseCollector.InfosCount++;
				}
			}

			return baseCollector;
		}

		/// <summary>
		/// Czyści kolekcyjner
		/// </summary>
		public void Clear()
		{
			Warnings.Clear();
			Errors.Clear();
			Infos.Clear();
			WarningsCount = 0;
			ErrorsCount = 0;
			InfosCount = 0;
		}

		/// <summary>
		/// Czy kolekcjoner zawiera błędy
		/// </summary>
		public bool HasErrors()
		{
			return (ErrorsCount > 0);
		}

		/// <summary>
		/// Czy kolekcjoner zawiera uwagi
		/// </summary>
		public bool HasWarnings()
		{
			return (WarningsCount > 0);
		}

		/// <summary>
		/// Czy kolekcjoner zawiera informacje
		/// </summary>
		public bool HasInfos()
		{
			return (InfosCount > 0);
		}

		/// <summary>
		/// Czy kolekcjoner zawiera jakieś wpisy
		/// </summary>
		public bool HasItems()
		{
			return (HasErrors() || HasWarnings() || HasInfos());
		}

		/// <summary>
		/// Komunikat na temat wyników
		/// </summary>
		public string StatusInfo()
		{
			string Info = null;

			// The suffix shows the counter only when a nonzero cap has been passed, which after a
			// merge can mean more entries were counted than were kept.
			string ErrorsMaxInfo = (MaxErrors > 0 && ErrorsCount > MaxErrors) ? " z " + ErrorsCount.ToString("N0") : "";
			string WarningsMaxInfo = (MaxWarnings > 0 && WarningsCount > MaxWarnings) ? " z " + WarningsCount.ToString("N0") : "";
			string InfosMaxInfo = (MaxInfos > 0 && InfosCount > MaxInfos) ? " z " + InfosCount.ToString("N0") : "";

			// With all counters at zero the method returns null, so callers must handle a null
			// message.
			if (HasErrors() || HasWarnings() || HasInfos())
				Info = string.Format("Są błędy, uwagi lub informacje dotyczące środowiska pracy. Lista błędów zawiera {0:N0}{1}, lista uwag zawiera {2:N0}{3}, lista informacji zawiera {4:N0}{5}.",
					ErrorsCount, ErrorsMaxInfo, WarningsCount, WarningsMaxInfo, InfosCount, InfosMaxInfo);

			return Info;
		}

		/// <summary>
		/// Dodaje nowy element do kolekcjonera
		/// </summary>
		/// <param name="messageType">Typ komunikatu</param>
		/// <param name="processValidationItem">Element do dodania</param>
		public void Add(MessageType messageType, Item processValidationItem)
		{
			switch (messageType)
			{
				case MessageType.Warning:
					// A refused entry is neither stored nor counted, so here the counter stays
					// equal to the list length.
					if (this.EnrollWarnings && (this.MaxWarnings == 0 || this.Warnings.Count < this.MaxWarnings))
					{
						this.Warnings.Add(processValidationItem);
						this.WarningsCount++;
					}
					break;

				case MessageType.Error:
					if (this.EnrollErrors && (this.MaxErrors == 0 || this.Errors.Count < this.MaxErrors))
					{
						this.Errors.Add(processValidationItem);
						this.ErrorsCount++;
					}
					break;

				case MessageType.Information:
					if (this.EnrollInfos && (this.MaxInfos == 0 || this.Infos.Count < this.MaxInfos))
					{
						this.Infos.Add(processValidationItem);
						this.InfosCount++;
					}
					break;
			}
		}

		/// <summary>
		/// Serializuje kolekcjoner do pliku
		/// </summary>
		public void SerializeToFile(string xmlFilename)
		{
			using (TextWriter writer = new StreamWriter(xmlFilename))
			{
				Serializer.Serialize(writer, this);
			}
		}

		/// <summary>
		/// Serializuje kolekcjoner do string
		/// </summary>
		public string SerializeToString()
		{
			using (StringWriter writer = new StringWriter())
			{
				Serializer.Serialize(writer, this);
				return writer.ToString();
			}
		}

		/// <summary>
		/// Deserializuje kolekcjoner z pliku
		/// </summary>
		public static UpoValidationCollector DeserializeFromFile(string xmlFilename)
		{
			using (TextReader reader = new StreamReader(xmlFilename))
			{
				return Serializer.Deserialize(reader) as UpoValidationCollector;
			}
		}

		/// <summary>
		/// Deserializuje kolekcjoner z tekstu
		/// </summary>
		public static UpoValidationCollector DeserializeFromString(string xmlText)
		{
			// StringReader over the whole XML text; an invalid document makes Deserialize throw,
			// while another root type gives null through the as cast.
			using (StringReader reader = new StringReader(xmlText))
			{
				return Serializer.Deserialize(reader) as UpoValidationCollector;
			}
		}

		/// <summary>
		/// Entry type whose ID is written only when set, through the IDValue and IDSpecified pair
		/// that XmlSerializer consults.
		/// </summary>
		public class Item : IValidationCollectorItem
		{
			[Display(Name = "UPO")]
			[XmlElement("UPO")]
			public string UPO { get; set; }

			[Display(Name = "Grupa")]
			[XmlAttribute("Group")]
			public string Group { get; set; }

			[Display(Name = "Opis", AutoGenerateField = false)]
			[XmlAttribute("Opis")]
			public string Opis { get; set; }

			[Display(Name = "UID", AutoGenerateField = false)]
			[XmlAttribute("UID")]
			public string UID { get; set; }

			[Display(Name = "Kod", AutoGenerateField = false)]
			[XmlAttribute("Kod")]
			public string Kod { get; set; }

			[Display(Name = "StatusPrzetwarzania", AutoGenerateField = false)]
			[XmlAttribute("StatusPrzetwarzania")]
			public string StatusPrzetwarzania { get; set; }

			[Display(Name = "Identyfikator", AutoGenerateField = false)]
			[XmlIgnore]
			public decimal? ID { get; set; }

			[Display(AutoGenerateField = false)]
			[XmlAttribute("ID")]
			[EditorBrowsable(EditorBrowsableState.Never)]
			public decimal IDValue
			{
				// Throws InvalidOperationException for a null ID; the serializer avoids the call
				// because IDSpecified is then false.
				get { return this.ID.Value; }
				set { this.ID = value; }
			}

			[Display(AutoGenerateField = false)]
			[EditorBrowsable(EditorBrowsableState.Never)]
			public bool IDSpecified { get { return (this.ID != null); } }


			private Item() { }
			/// <summary>
			/// The UPO argument is stored hex encoded, while the other arguments are stored as
			/// given.
			/// </summary>
			public Item(string upo, string group, string opis, decimal? id, string uid, string kod, string statusPrzetwarzania)
			{
				this.UPO = StringToHex(upo);
				this.Group = group;
				this.Opis = opis;
				this.ID = id;
				this.UID = uid;
				this.Kod = kod;
				this.StatusPrzetwarzania = statusPrzetwarzania;
			}
			/// <summary>
			/// Writes each char code in uppercase hex with at least two digits after a "0x" prefix.
			/// Example: "AB" gives "0x4142". A char above 0xFF gives more digits, and null gives an
			/// empty string without the prefix, while an empty string gives "0x".
			/// </summary>
			public string StringToHex(string toHexString)
			{
				if (toHexString == null)
					return "";

				System.Text.StringBuilder growText = new System.Text.StringBuilder();
				foreach (char ch in toHexString)
				{
					growText.Append(Convert.ToInt32(ch).ToString("X2"));
				}
				return "0x" + growText.ToString();
			}
			/// <summary>
			/// Copies UPO unchanged, so an entry that is already encoded is not hex encoded a
			/// second time when it is merged through the + operator.
			/// </summary>
			public Item(Item item)
			{
				this.UPO = item.UPO;
				this.Group = item.Group;
				this.Opis = item.Opis;
				this.ID = item.ID;
				this.UID = item.UID;
				this.Kod = item.Kod;
				this.StatusPrzetwarzania = item.StatusPrzetwarzania;
			}
		}

		public enum MessageType
		{
			[Description("Ostrzeżenie")]
			Warning,
			[Description("Błąd")]
			Error,
			[Description("Informacja")]
			Information
		}
	}
}
