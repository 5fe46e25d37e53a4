/*
 * Polls in the background and, once a day between 15:00 and 15:40, files a "COVID Daily Missed"
 * referral for each patient under a configured site tree. A patient qualifies when their daily
 * follow-up is in progress and they have no qualifying document or such referral yet today. The
 * site tree is the parent site plus its descendants from the bus. Each referral is saved before
 * the patient's VisibleID is passed to CovidDaily_Midnight.SaveToGoData.
 */
using System;
using System.Web;
using System.Web.Hosting;
using System.IO;
using log4net;
using log4net.Config;
using System.ComponentModel;
using System.Threading;
using System.Linq;

using myLFLib;
using myLFLib.custom;

using SecondOpinion.DataModel.Model;


namespace SecondOpinion.services
{
    public class CovidDaily_3PM : BaseSOService, iBaseSOService
    {
        private ISecondOpinionBus bus = SecondOpinionBus.Instance;

        public CovidDaily_3PM() : base() { }

        public override void Monitor_Thread_Method(object sender, DoWorkEventArgs args)
        {
            int parentSiteId = SecondOpinionBus.Instance.GetCovidPatientDailyFormPSite();
            // The site ID is read once, so a value of -1 or lower makes the method return at once
            // without ever polling.
            while (parentSiteId > -1)
            {
                // The window is 41 minutes wide and the idle sleep is 30 minutes, so the loop
                // always wakes inside the window at least once a day.
                if (DateTime.Now.Hour == 15 && DateTime.Now.Minute < 41)
                {
                    try
                    {
                        using (var unit = new UnitOfWorkScope())
                        {
                            var parent = unit.DbContext.Sites.Where(x => x.SiteID == parentSiteId).FirstOrDefault();
                            var sites = SecondOpinionBus.Instance.getSitesRecursive(parent);
                            sites.Add(parent);

                            DateTime todayNow = DateTime.Now;
                            // Strips hour, minute and second but keeps milliseconds, so
                            // 15:07:22.500 gives 00:00:00.500 of the same day; this marks the
                            // start of "today" for the duplicate checks below.
                            DateTime todayEarlyMonring = todayNow.AddHours(-todayNow.Hour);
                            todayEarlyMonring = todayEarlyMonring.AddMinutes(-todayNow.Minute);
                            todayEarlyMonring = todayEarlyMonring.AddSeconds(-todayNow.Second);

                            // Follow-up must have started at least a full day ago and not yet
                            // ended; the last check keeps a second pass on the same day from
                            // filing a duplicate referral.
                            var patients = from a in sites.SelectMany(x => x.Patients, (x, y) => new { x, y }).Where(a => a.y.PatientUser != null &&
                            CovidDaily_Midnight.isCovidFollowupDatesValid(a.y) &&                                         
                                            (todayNow - a.y.CovidDailyFollowupStart).TotalDays >= 1 &&
                                            (todayNow - a.y.CovidDailyFollowupEnd).TotalDays < 0 &&
                                            !a.y.Documents.Any(z => z.DocumentType.GUID == "9c0bb8fb-09c1-43dd-8efa-a27244ed6bc9" && z.CreatedDt > todayEarlyMonring) &&
                                            !a.y.Referrals.Any(z => z.Summary == "COVID Daily Missed" && z.CreatedDt > todayEarlyMonring)

                            )
                                               select a.y;

                            foreach (Patient p in patients)
                            {
                                Referral r = unit.DbContext.Create<Referral>();
                                r.CreatedDt = DateTime.Now;
                                r.Author = p.PatientUser;
                                r.Urgency = 4;
                                r.Specialty = unit.DbContext.Specialties.SingleOrDefault(x => x.Name == "Other");
                                r.Ready = true;
                                r.Summary = "COVID Daily Missed";
                                r.Patient = p;
                                r.isPublic = true;
                                unit.DbContext.Add<Referral>(r);
                                unit.DbContext.SaveChanges();
                                services.CovidDaily_Midnight.SaveToGoData(p.VisibleID);
                            }
                            // Sleeping 41 minutes carries the next check past 15:40, so a run at
                            // 15:02 wakes at 15:43 and the day's run is not repeated.
                            System.Threading.Thread.Sleep(new TimeSpan(0,41,0));
                        }
                    }
                    catch (Exception ex)
                    {
                        this.Log.Error(ex);
                        // The same 41-minute wait after an error keeps the loop from retrying
                        // within the same window.
                        System.Threading.Thread.Sleep(new TimeSpan(0, 41, 0));
                    }
                }
                else
                {
                    System.Threading.Thread.Sleep(new TimeSpan(0, 30, 0));
                }
            }
        }
    }
}
