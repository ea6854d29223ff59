using System;
using System.Data.SqlClient;
using CommonParameters = PELSANIA.RALSAVEL.Common.Core.BusinessLogic.ApplicationContext.ApplicationParameters;
using WAPROBusinesslink;

namespace PELSANIA.RALSAVEL.Fakturka.Core.BusinessLink
{
    /// <summary>Methods of the BusinessLink library Fakturka runs for a record of its send queue.</summary>
    public enum FaktMethod
    {
        /// <summary>Registers the queued record with the service, which sends it in its automatic run.</summary>
        RegistrationCreateAutorun
    }

    /// <summary>
    /// Runs a BusinessLink method for Fakturka through the WAPROBusinesslink library: the company's tenant is read from
    /// the company database, then the record goes to the service; a refusal of the service is thrown.
    /// </summary>
    public class FaktBusinessLink
    {
        private readonly CommonParameters parameters;

        public FaktBusinessLink(CommonParameters parameters)
        {
            this.parameters = parameters;
        }

        public void RunMethod(FaktMethod method, ref int idRekordu, IntPtr handle)
        {
            var c = parameters.Connection;
            var polaczenie = new Polaczenie(c.Server, c.DataBase, 0, parameters.Parameters.CompanyId, parameters.Parameters.UserId,
                (int)parameters.ProductCodeId, false, c.Login, c.Password, false, true);
            polaczenie.aplikacja_numer_licencji = parameters.LicenseInfo?.LicenseNumber ?? "";
            polaczenie.zaladuj();
            switch (method)
            {
                case FaktMethod.RegistrationCreateAutorun:
                    try
                    {
                        Chmura.Wyslij(polaczenie, "dokument/rejestruj", new System.Collections.Generic.Dictionary<string, object> { { "id_rekordu", idRekordu } });
                    }
                    catch (Exception e)
                    {
                        // The service's answer stays with the queued record, where the send path reads it.
                        using (var cn = new SqlConnection(c.DbConnection.ConnectionString))
                        using (var cmd = new SqlCommand("update WAPROERP_PELSANIA_USLUGI_BLMT_DOCUMENT_SEND_IN set BLAD = @BLAD where ID = @ID", cn))
                        {
                            cmd.Parameters.AddWithValue("@BLAD", e.Message);
                            cmd.Parameters.AddWithValue("@ID", idRekordu);
                            cn.Open();
                            cmd.ExecuteNonQuery();
                        }
                        throw;
                    }
                    break;
            }
        }
    }
}
