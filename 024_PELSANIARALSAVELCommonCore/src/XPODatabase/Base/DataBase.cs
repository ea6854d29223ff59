/*
 * Abstract singleton base that builds one RalsavelXPDatabase per derived type from the subclass's
 * connection string and a list of model assemblies. It then attaches four overridable open and
 * close hooks, which do nothing by default.
 */
using PELSANIA.RALSAVEL.Administrator;
using PELSANIA.RALSAVEL.Common.Model.BUF;
using PELSANIA.RALSAVEL.RD.Base;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;

namespace PELSANIA.RALSAVEL.Common.Core.XPODatabase.Base
{
    public abstract class DataBase<T> : Singleton<T> where T : class, new()
    {
        public abstract string ConnectionString { get; }

        public RalsavelXPDatabase MainDB { get; private set; }

        /// <summary>
        /// ConnectionString and CreateAssembly are overridable and are called from the base
        /// constructor, so overrides run before the derived constructor body and can rely only on
        /// field initializers and static state.
        /// </summary>
        protected DataBase()
        {
            List<Assembly> assemblies = new List<Assembly>();
            CreateAssembly(assemblies);

            MainDB = new RalsavelXPDatabase(ConnectionString, assemblies.ToArray());
            MainDB.BeforeOpen += new CancelEventHandler(MainDB_BeforeOpen);
            MainDB.AfterOpen += new EventHandler(MainDB_AfterOpen);
            MainDB.BeforeClose += new CancelEventHandler(MainDB_BeforeClose);
            MainDB.AfterClose += new EventHandler(MainDB_AfterClose);
        }

        public virtual void CreateAssembly(List<Assembly> assemblies)
        {
            // The default list holds only the assembly that defines BUF_DOKUMENT; overrides can
            // add more assemblies or skip the base call.
            assemblies.Add(GetTypeAssembly<BUF_DOKUMENT>());
        }

        public Assembly GetTypeAssembly<Type>()
        {
            return typeof(Type).Assembly;
        }

        protected virtual void MainDB_BeforeOpen(object sender, CancelEventArgs e)
        {
        }

        protected virtual void MainDB_AfterOpen(object sender, EventArgs e)
        {
        }

        protected virtual void MainDB_BeforeClose(object sender, CancelEventArgs e)
        {
        }

        protected virtual void MainDB_AfterClose(object sender, EventArgs e)
        {
        }
    }
}
