/*
 * Debug helpers that show XML in Utils.Alert: icsUtworz renders an ICSObiekt through
 * ICSUtworz.getXmlStr, and pokazDrzewo renders a Rebex MailMessage through EmailTest, optionally
 * with content.
 */
using Rebex.Mail;
using System.Windows.Forms;

namespace PELSANIA.RALSAVEL.DMS.Library.Klasy.ObslugaICS
{
	/// <summary>
	/// Klasa testująca działanie ICSParser (jeszcze nie zintegrowane)
	/// </summary>
	public class ICSTest
	{
		public ICSTest()
		{
		}

		public static void icsUtworz(ICSObiekt ics)
		{
			ICSUtworz ICSUtw = new ICSUtworz();

			string xmlStr = ICSUtw.getXmlStr(ics);

			Utils.Alert(xmlStr);
		}

		public static void pokazDrzewo(MailMessage email, bool withContent)
		{
			EmailTest emT = new EmailTest(email);
			string res = emT.getTestXmlStr(withContent, true);

			Utils.Alert(res);
		}
	}
}
