/*
 * Base for XtraForm windows that need a RalsavelXPDatabase. Derived forms must pass the database
 * to the constructor and implement connect and disconnect. The form registers itself with that
 * database when it loads.
 */
using System;
using System.Windows.Forms;
using PELSANIA.RALSAVEL.Administrator;
using DevExpress.XtraEditors;


namespace PELSANIA.RALSAVEL.Fakturka.UI.Buffer.Forms
{
    /// <summary>
    /// Base for forms bound to a RalsavelXPDatabase; derived forms supply connect and disconnect.
    /// </summary>
    public abstract class BaseXPOForm : XtraForm, IRalsavelXPDatabaseConnectable
    {
        public abstract void ConnectToDatabase(RalsavelXPDatabase db);
        public abstract void DisconnectFromDatabase(RalsavelXPDatabase db);
        /// <summary>
        /// Set only in the constructor, so it holds the same database for the form's whole life.
        /// </summary>
        public RalsavelXPDatabase RalsavelXPDatabase { get; private set; }

        /// <summary>
        /// The constructor is private, so no form can be built without a database. The public
        /// constructor chains to it.
        /// </summary>
        private BaseXPOForm()
        {
        }

        public BaseXPOForm(RalsavelXPDatabase ralsavelXPDatabase) : this()
        {
            RalsavelXPDatabase = ralsavelXPDatabase;
            // Registration waits for Load rather than running in the constructor, so it happens
            // once the form is being shown.
            Load += BaseXPOForm_Load;
        }

        void BaseXPOForm_Load(object sender, EventArgs e)
        {
            RalsavelXPDatabase.Register(this);
        }
    }
}
