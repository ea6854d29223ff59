/*
 * Keeps application settings as one shared instance, filled from XML. Static fields in a generic
 * class exist separately for each closed type. Deserialize parses a string with a serializer that
 * is built lazily, then replaces the shared instance. If Deserialize never runs, Instance creates
 * an empty object on first read. The Connection property builds its database connection from
 * ConnectionString and ProductCodeId on first access and then reuses it, so both must be set
 * before it is read.
 */
using System;
using System.IO;
using System.Xml.Serialization;

namespace PELSANIA.RALSAVEL.Common.Core.BusinessLogic.ApplicationContext.Base
{
	using PELSANIA.RALSAVEL.RD.Base;
	using DependentClasses;

	[Serializable()]
	[XmlRoot(ElementName = nameof(ApplicationParameters))]
	[XmlType(Namespace = "")]
	public abstract class ApplicationParametersBase<TApplicationParameter, TParameters>
		where TApplicationParameter : class, new()
		where TParameters : class, new()
	{
		private Connection connection;
		private readonly static object _lock = new object();
		private static XmlSerializer serializer = null;
		[XmlIgnore]
		private static TApplicationParameter instance;

		[XmlElement(ElementName = "ProductCodeId")]
		public ProductCodeId ProductCodeId { get; set; }

		[XmlElement(ElementName = "ConnectionString")]
		public string ConnectionString { get; set; }

		[XmlElement(ElementName = "Parameters")]
		public TParameters Parameters { get; set; }

		[XmlIgnore]
		public string ProductName
		{
			get
			{
				return this.ProductCodeId.Description();
			}
		}
		public LicenseInfo LicenseInfo { get; set; }

		public Connection Connection
		{
			get
			{
				// Built only once; changing ConnectionString or ProductCodeId later does not
				// rebuild it.
				if(this.connection == null)
					this.connection = new Connection(ConnectionString, ProductCodeId);

				return this.connection;
			}
		}

		[XmlIgnore]
		public static XmlSerializer Serializer
		{
			get
			{
				if(serializer == null)
				{
					serializer = new XmlSerializer(typeof(TApplicationParameter));
				}

				return serializer;
			}
		}

		[XmlIgnore]
		public static TApplicationParameter Instance
		{
			get
			{
				// The outer null test avoids taking the lock once an instance exists. The inner
				// test stops two threads that both saw null from creating two instances.
				if(instance == null)
				{
					lock(_lock)
					{
						if(instance == null)
							instance = new TApplicationParameter();
					}
				}
				return instance;
			}

			private set
			{
				instance = value;
			}
		}

		protected ApplicationParametersBase()
		{
			// XmlSerializer calls this constructor before it applies elements, so Parameters and
			// LicenseInfo keep these defaults when the XML leaves them out.
			this.Parameters = new TParameters();

			this.LicenseInfo = new LicenseInfo();
		}

		public static void Deserialize(String xmlToDeserialize)
		{
			using(TextReader stringReader = new StringReader(xmlToDeserialize))
			{
				// Assigns the shared instance directly, so references taken from Instance earlier
				// still point at the old object.
				ApplicationParametersBase<TApplicationParameter, TParameters>.instance = (TApplicationParameter)(ApplicationParametersBase<TApplicationParameter, TParameters>.Serializer.Deserialize(stringReader));
			}
		}
	}
}
