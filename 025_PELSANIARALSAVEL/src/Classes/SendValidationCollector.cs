/*
 * Gathers validation results into three capped lists (errors, warnings, informations) and moves
 * them to and from XML. Callers add single entries with Add or merge a whole collector into
 * another with the + operator, and both obey the Enroll flags and Max caps of the receiving
 * instance. The Count properties are kept next to the lists and drive HasErrors, HasItems and
 * StatusInfo, so code that edits the lists directly must keep them in step. One lazily built
 * XmlSerializer is shared by every serialize and deserialize call.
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
	/// The root element is named SendValidationResult, and the counters and caps are written as
	/// attributes on it, so renaming these attributes changes the XML format that
	/// DeserializeFromFile and DeserializeFromString read back.
	/// </summary>
	[XmlRoot("SendValidationResult")]
	public class SendValidationCollector : IValidationCollector
	{
		/// <summary>
		/// Every kind is enrolled by default; a false flag makes Add and the + operator drop
		/// entries of that kind without counting them.
		/// </summary>
		private bool enrollWarnings = true;
		private bool enrollErrors = true;
		private bool enrollInfos = true;
		/// <summary>
		/// Default cap of 1000 stored entries per kind; a cap of 0 means no limit in Add, the +
		/// operator and StatusInfo.
		/// </summary>
		private uint maxWarnings = 1000;
		private uint maxErrors = 1000;
		private uint maxInfos = 1000;

		/// <summary>
		/// Stamped with local time when the instance is built, then overwritten by the stored
		/// attribute when an instance is deserialized.
		/// </summary>
		[XmlAttribute("DataCzas", DataType = "dateTime")]
		public DateTime DataCzas = DateTime.Now;

		/// <summary>
		/// The Enroll flags are XmlIgnore, so they are not stored and a deserialized collector
		/// always starts with all three set to true.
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

		/// <summary>
		/// Counters can be larger than the list length: the + operator counts every merged entry
		/// even when the cap keeps it out of the list.
		/// </summary>
		[XmlAttribute("WarningsCount", DataType = "unsignedInt")]
		public uint WarningsCount { get; set; }
		[XmlAttribute("ErrorsCount", DataType = "unsignedInt")]
		public uint ErrorsCount { get; set; }
		[XmlAttribute("InfosCount", DataType = "unsignedInt")]
		public uint InfosCount { get; set; }

		/// <summary>
		/// Caps are serialized, so a deserialized collector keeps the limits it was saved with.
		/// </summary>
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
		/// Built on first use and then reused, so the cost of building an XmlSerializer for this
		/// type is paid once per process.
		/// </summary>
		[XmlIgnore]
		static XmlSerializer serializer = null;
		[XmlIgnore]
		static public XmlSerializer Serializer
		{
			get
			{
				if (serializer == null)
					serializer = new XmlSerializer(typeof(SendValidationCollector));
				return serializer;
			}
		}


		/// <summary>
		/// Lists are created before Clear, which would otherwise call Clear on null lists.
		/// XmlSerializer also runs this constructor when deserializing, before it fills the stored
		/// values.
		/// </summary>
		public SendValidationCollector()
		{
			Warnings = new List<Item>();
			Errors = new List<Item>();
			Infos = new List<Item>();

			Clear();
		}

		~SendValidationCollector()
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
		public static SendValidationCollector operator +(SendValidationCollector baseCollector, SendValidationCollector addedCollector)
		{
			// Mutates and returns the left operand, so a += b changes a in place and b is only
			// read. Each merged entry is copied with the Item copy constructor.
			if (baseCollector.EnrollErrors)
			{
				foreach (Item item in addedCollector.Errors)
				{
					// Stores the entry only while below the cap, but the counter below still
					// rises. Example: MaxErrors 1000 with 990 stored, merging 20 errors leaves
					// 1000 in the list and ErrorsCount 1010.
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
			// The " z N" suffix appears only when a nonzero cap is exceeded. Example: MaxErrors
			// 1000 and ErrorsCount 1500 give "1,500 z 1,500" in the current culture's N0 format.
			string ErrorsMaxInfo = (MaxErrors > 0 && ErrorsCount > MaxErrors) ? " z " + ErrorsCount.ToString("N0") : "";
			string WarningsMaxInfo = (MaxWarnings > 0 && WarningsCount > MaxWarnings) ? " z " + WarningsCount.ToString("N0") : "";
			string InfosMaxInfo = (MaxInfos > 0 && InfosCount > MaxInfos) ? " z " + InfosCount.ToString("N0") : "";

			// Returns null, not an empty string, when all three counters are zero.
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
					// Unlike the + operator, an entry refused by the flag or the cap is not
					// counted, and the item instance itself is stored without a copy.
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
			// The StreamWriter creates or overwrites the file and is disposed when serialization
			// ends or throws.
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
		public static SendValidationCollector DeserializeFromFile(string xmlFilename)
		{
			using (TextReader reader = new StreamReader(xmlFilename))
			{
				// The cast with as gives null if the XML root maps to another type; malformed XML
				// makes Deserialize throw instead.
				return Serializer.Deserialize(reader) as SendValidationCollector;
			}
		}

		/// <summary>
		/// Deserializuje kolekcjoner z tekstu
		/// </summary>
		public static SendValidationCollector DeserializeFromString(string xmlText)
		{
			using (StringReader reader = new StringReader(xmlText))
			{
				return Serializer.Deserialize(reader) as SendValidationCollector;
			}
		}

		/// <summary>
		/// One validation entry. ID is kept out of the XML directly and written through the IDValue
		/// and IDSpecified pair.
		/// </summary>
		public class Item : IValidationCollectorItem
		{
			[Display(Name = "Komunikat")]
			[XmlElement("UPO")]
			public string UPO { get; set; }

			[Display(Name = "Grupa")]
			[XmlAttribute("Group")]
			public string Group { get; set; }

			[Display(Name = "Sciezka", AutoGenerateField = false)]
			[XmlAttribute("Sciezka")]
			public string Sciezka { get; set; }

			[Display(Name = "Identyfikator", AutoGenerateField = false)]
			[XmlIgnore]
			public decimal? ID { get; set; }

			/// <summary>
			/// Serialized form of ID. Its getter throws InvalidOperationException when ID is null,
			/// so it must only be read when IDSpecified is true.
			/// </summary>
			[Display(AutoGenerateField = false)]
			[XmlAttribute("ID")]
			[EditorBrowsable(EditorBrowsableState.Never)]
			public decimal IDValue
			{
				get { return this.ID.Value; }
				set { this.ID = value; }
			}

			/// <summary>
			/// XmlSerializer reads a XxxSpecified member to decide whether to write attribute Xxx,
			/// so a null ID produces no ID attribute.
			/// </summary>
			[Display(AutoGenerateField = false)]
			[EditorBrowsable(EditorBrowsableState.Never)]
			public bool IDSpecified { get { return (this.ID != null); } }

			[Display(Name = "Certyfikat")]
			[XmlElement("Certyfikat")]
			public Certyfikat certyfikat { get; set; }

			private Item()
			{
			}
			public Item(string upo, string group, string sciezka, decimal? id, Certyfikat cert = null)
			{
				this.UPO = upo;
				this.Group = group;
				this.Sciezka = sciezka;
				this.certyfikat = cert;
				this.ID = id;
			}
			/// <summary>
			/// Copies the fields into a new Item, but the certificate object is shared by reference
			/// with the source item.
			/// </summary>
			public Item(Item item)
			{
				this.UPO = item.UPO;
				this.Group = item.Group;
				this.Sciezka = item.Sciezka;
				this.certyfikat = item.certyfikat;
				this.ID = item.ID;
			}

			public class Certyfikat
			{
				[Display(Name = "CertyfikatImieNazwisko")]
				[XmlElement("ImieNazwisko")]
				public string CertImie { get; set; }

				[Display(Name = "CertyfikatDataDo")]
				[XmlElement("DataDo")]
				public string DataDo { get; set; }

				[Display(Name = "CertyfikatDataOd")]
				[XmlElement("DataOd")]
				public string DataOd { get; set; }

				[Display(Name = "CertyfikatWydawca")]
				[XmlElement("Wydawca")]
				public string Wydawca { get; set; }

				public Certyfikat()
				{
				}
				/// <summary>
				/// Dates are stored as text: a null date becomes an empty string and a set date is
				/// formatted in the current culture.
				/// </summary>
				public Certyfikat(string certImie, DateTime? dataDo, DateTime? dataOd, string wydawca)
				{
					this.CertImie = certImie;
					this.DataDo = System.Convert.ToString(dataDo);
					this.DataOd = System.Convert.ToString(dataOd);
					this.Wydawca = wydawca;
				}
			}
		}

		/// <summary>
		/// The Description attributes hold display labels for each kind; Add uses the enum value to
		/// choose the target list.
		/// </summary>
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
