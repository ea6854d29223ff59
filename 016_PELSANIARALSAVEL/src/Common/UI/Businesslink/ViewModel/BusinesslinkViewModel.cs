/*
 * Tracks the state of a company's Businesslink-related services using two database checks, and
 * combines them into one overall status. The instance is built with an XPO Session and a company
 * id. RefreshStatus runs both checks against that session and stores the results. The
 * ServiceStatus getter recomputes the combined value from the stored results on every read, so it
 * only reflects the last refresh. Both checks throw when the instance was made without a Session.
 */
using DevExpress.Xpo;
using System;

namespace PELSANIA.RALSAVEL.Common.UI.Businesslink.ViewModel
{
    public class BusinesslinkViewModel
    {
        /// <summary>
        /// Set only by the two-argument constructor; the parameterless constructor leaves it null.
        /// </summary>
        private Session Session { get; set; }
        /// <summary>
        /// Company id inserted into the token query; 0 when the parameterless constructor was used.
        /// </summary>
        private int IdFirmy { get; set; }

        /// <summary>
        /// Not stored: evaluated from AutomaticActivitiesStatus and KSeFTokenStatus on each read.
        /// Before any refresh both are Unknow, which is not Inactive or Failed, so it reads Active.
        /// </summary>
        public ServiceStatus ServiceStatus
        { 
            get
            {
                return GetServiceStatus();
            } 
        }

        public ServiceStatus BusinesslinkStatus { get; set; }
        public ServiceStatus AutomaticActivitiesStatus { get; set; }
        public ServiceStatus KSeFTokenStatus { get; set; }

        /// <summary>
        /// Every status starts as Unknow until RefreshStatus runs.
        /// </summary>
        public BusinesslinkViewModel()
        {
            BusinesslinkStatus = ServiceStatus.Unknow;
            AutomaticActivitiesStatus = ServiceStatus.Unknow;
            KSeFTokenStatus = ServiceStatus.Unknow;
        }

        public BusinesslinkViewModel(Session session, int idFirmy) : this()
        {
            Session = session;
            IdFirmy = idFirmy;
        }

        /// <summary>
        /// Each check queries the database, so a refresh makes round trips and can throw from
        /// either query.
        /// </summary>
        public void RefreshStatus()
        {
            AutomaticActivitiesStatus = CheckAutomaticActivitiesStatus();
            KSeFTokenStatus = CheckKSeFTokenStatus();

            BusinesslinkStatus = CheckBusinesslinkStatus();
        }

        private ServiceStatus GetServiceStatus()
        {
            // Both Inactive gives Inactive. Automatic Failed or Inactive, or token Inactive (no
            // token row), gives Failed. Anything else gives Active.
            return AutomaticActivitiesStatus == ServiceStatus.Inactive && KSeFTokenStatus == ServiceStatus.Inactive ? ServiceStatus.Inactive :
                (AutomaticActivitiesStatus == ServiceStatus.Failed || AutomaticActivitiesStatus == ServiceStatus.Inactive || KSeFTokenStatus == ServiceStatus.Inactive)  ? ServiceStatus.Failed : ServiceStatus.Active;
        }

        /// <summary>
        /// Reports only whether a token row exists for IdFirmy; the token's contents are not read.
        /// </summary>
        private ServiceStatus CheckKSeFTokenStatus()
        {
            if (Session == null)
                throw new ArgumentException("Parametr 'Session' nie może być pusty.");

            // IdFirmy is an int formatted into the SQL text, so only a number can reach the query.
            object result =  Session.ExecuteScalar(string.Format("SELECT 1 FROM WAPROERP_PELSANIA_USLUGI_BL_KSEF_TOKEN WHERE ID_FIRMY_BIURO_KL = {0}", IdFirmy));

            // No row means the company has no token: Inactive.
            if (result == null || result == DBNull.Value)
                return ServiceStatus.Inactive;
            else
                return ServiceStatus.Active;
        }


        private ServiceStatus CheckAutomaticActivitiesStatus()
        {
            if (Session == null)
                throw new ArgumentException("Parametr 'Session' nie może być pusty.");

            // A null scalar converts to false and gives Failed; a DBNull result would make
            // Convert.ToBoolean throw InvalidCastException.
            bool result = Convert.ToBoolean(Session.ExecuteScalar("WAPROERP_Proc_WUS_SprawdzDzialanieUslugi"));
            if (result)
                return ServiceStatus.Active;
            else
                return ServiceStatus.Failed;
        }

        /// <summary>
        /// Returns Unknow without a query, so BusinesslinkStatus is Unknow after every refresh.
        /// </summary>
        private ServiceStatus CheckBusinesslinkStatus()
        {
            return ServiceStatus.Unknow;
        }




    }
}
