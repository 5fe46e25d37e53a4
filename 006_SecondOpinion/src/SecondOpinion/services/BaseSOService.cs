/*
 * Runs a subclass's Monitor_Thread_Method on a BackgroundWorker when Start is called, logging
 * through the bus's shared log. It also derives a server root URL from a utility object's Url once
 * and caches it statically for all services.
 */
using System;
using System.Web;
using log4net;
using System.ComponentModel;
using SecondOpinion.Bus;
using SecondOpinion.Dal;

namespace SecondOpinion.services
{
    /// <summary>
    /// The base class shares components such as background worker, log appender etc.
    /// This is an implementation of template pattern dealing with starting and stopping a service
    /// </summary>
    public class BaseSOService : iBaseSOService
    {
        BackgroundWorker bw = new BackgroundWorker();
        public ILog Log = SecondOpinionBus.Instance.Log;

        /// <summary>
        /// Subclasses override this with their work. It runs off the calling thread via the worker,
        /// and the base version does nothing.
        /// </summary>
        public virtual void Monitor_Thread_Method(object sender, DoWorkEventArgs args)
        {

        }

        /// <summary>
        /// Two instances are equal when their runtime type names match, whatever their state.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;
            else
                return obj.GetType().Name == this.GetType().Name;
        }

        public void Start()
        {
            Type baseType = this.GetType();
            Log.Info("Starting Service: " + baseType.Name);
            this.bw.DoWork += new DoWorkEventHandler(Monitor_Thread_Method);
            // RunWorkerAsync throws if the worker is already running, so it only starts when idle.
            if (!this.bw.IsBusy)
            {
                this.bw.RunWorkerAsync();
            }
        }

        private static string serverUrl;

        private static string _ServerURL
        {
            get { return serverUrl; }
            set { serverUrl = value; }
        }

        public static String ServerURL
        {
            get
            {
                if (String.IsNullOrEmpty(_ServerURL))
                {
                    SecondOpinion.MiviVan.utility fs = new SecondOpinion.MiviVan.utility();

                    Uri uri = new Uri(fs.Url);
                    _ServerURL = uri.AbsoluteUri.Replace(uri.PathAndQuery, "/");
                    fs = null;
                }
                return _ServerURL;
            }
        }
    }
}
