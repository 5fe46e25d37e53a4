/*
 * Background worker loop that sends one expiration notice per active compliance form whose user's
 * ExpirationDt has passed. Work runs only while the local time is between 00:00 and 00:40. Outside
 * that window the loop sleeps 30 minutes, so at least one wake-up falls inside each night's
 * window. After a pass it sleeps 41 minutes, which moves it past the window until the next night.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;


using LanraZo.Util;


namespace SecondOpinion.services
{
    public class ComplianceFormsExpirationService : BaseSOService, iBaseSOService
    {
        private ISecondOpinionBus bus = SecondOpinionBus.Instance;

        public override void Monitor_Thread_Method(object sender, System.ComponentModel.DoWorkEventArgs args)
        {
            
            // The loop has no exit, so the method returns only if an exception escapes it.
            while(true)
            {
                // first thing to define date threshold and load all the repositories
                // we are going to use a unit of work to create all our repository context
                // and make use of the CPMonitorSerice repository

                if ((DateTime.Now.Hour == 0) && (DateTime.Now.Minute < 41))
                {
                    try
                    {
                        using (UnitOfWorkScope unitOfWork = new UnitOfWorkScope())
                        {
                            // Get all forms.


                            List<ComplianceForm> cfList = unitOfWork.DbContext.ComplianceForms.Where(x => x.IsActive).ToList<ComplianceForm>();

                            var txProcessor = new ComplianceFormTransactionHandler();

                            foreach (ComplianceForm cf in cfList)
                            {
                                // LastNotificationSent equal to DateTime.MinValue marks a form
                                // never notified. Setting it below keeps each form from being
                                // notified again.
                                if ((cf.User.ExpirationDt < DateTime.Now) && (cf.LastNotificationSent == DateTime.MinValue))
                                {                                
                                    // send expired notification
                                    txProcessor.sendNotification(unitOfWork, cf, null, ComplianceTransactionActions.ExpiredComplianceForm,
                                                                 null,
                                                                 BaseSOService.ServerURL);

                                    cf.LastNotificationSent = DateTime.Now;
                                    // Saved per form, so forms already notified stay marked even
                                    // if a later form throws.
                                    unitOfWork.DbContext.SaveChanges();
                                }
                            }

                            // This sleep runs before the unit of work is disposed, so the scope
                            // stays open during it. A pass that starts at 00:40 resumes after
                            // 01:21.
                            Thread.Sleep(new TimeSpan(0, 41, 0));
                        }
                    }
                    catch (Exception e)
                    {
                        Log.Error(e);
                        // A 30-minute retry can wake still inside the window and rerun the pass.
                        // Forms already marked are then skipped.
                        Thread.Sleep(new TimeSpan(0, 30, 0));
                    }
                }
                else
                {
                    Thread.Sleep(new TimeSpan(0, 30, 0));
                }
            }
        }
    }
}
