using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Configuration;
using System.Web.UI;
using System.Web.Script.Serialization;
using System.Web.Services;
using SecondOpinion.DataModel;
using System.Net.Http;
using System.Net.Http.Formatting;
using System.Net.Http.Headers;
using System.Reflection;
using log4net;
using System.Xml.Linq;
using System.IO;
using System.Web.Script.Services;
using SecondOpinion.Bus;
using System.Web.Security;
using System.Security.Cryptography;
using SecondOpinion.Dal;

namespace SecondOpinion.ws
{
    public partial class utility : System.Web.Services.WebService
    {
        private void SaveSleepRecordControls(SleepRecord sr, SleepRecordClass request, UnitOfWorkScope unitOfWork)
        {
            sr.TotalSleepTime = request.TotalSleepTime;

            Type pagesType = sr.GetType();
            for (int i = 0; i < 48; i++)
            {
                PropertyInfo pi = pagesType.GetProperty("Time" + i);
                var srChar = pi.GetValue(sr, null);
                var record = srChar as SleepRecordChar; // If srChar is null, this gets nulled out too
                if (record != null)
                {
                    pi.SetValue(sr, null, null);
                    unitOfWork.DbContext.Remove(record);
                }
            }

            foreach (var srChar in request.Characteristics)
            {
                PropertyInfo pi = pagesType.GetProperty("Time" + srChar.Time);
                var record = pi.GetValue(sr, null);
                var recordChar = record as SleepRecordChar;
                if (recordChar == null)
                {
                    recordChar = new SleepRecordChar();
                    pi.SetValue(sr, recordChar, null);
                }

                recordChar.document = sr.Document;
                recordChar.AlcholicDrink = srChar.AlcholicDrink;
                recordChar.CaffeinatedDrink = srChar.CaffeinatedDrink;
                recordChar.Excercise = srChar.Excercise;
                recordChar.Meal = srChar.Meal;
                recordChar.DownUp = srChar.DownUp;
                recordChar.SleepWake = srChar.SleepWake;
            }
        }

        public static void SendPatientNotificationForDraftableForm(Document doc, UnitOfWorkScope unitOfWork, ISecondOpinionBus bus, User userWhoInitialized)
        {
            // Send the patient a notification that they have something to fill out

            bool send = false;

            // try to send a notification only when the draft button is unclicked. Don't send anything when the submit button is pressed.
            if (doc.DocumentType.isDraftable)
            {
                send = doc.isDraft;
            }
            else
            {
                send = doc.CommFile != null;
            }

            if (send)
            {
                var patient = unitOfWork.DbContext.Patients.Where(x =>
                    x.PatientUser != null &&
                    x.PatientID == doc.Patient.PatientID
                ).FirstOrDefault();

                if (patient != null)
                {
                    var patientUser = unitOfWork.DbContext.Users.Where(x =>
                        x.UserID == patient.PatientUser.UserID
                    ).FirstOrDefault();

                    if (patientUser != null)
                    {
                        if (patientUser.UserID != userWhoInitialized.UserID)
                        {
                            if (!patientUser.HasSentNotificationBeforeUserSignedIn)
                            {
                                List<string> recipients = new List<string>();
                                List<string> textMessageRecipients = new List<string>();

                                var patientEmail = patient.Email;
                                if (!String.IsNullOrEmpty(patientEmail))
                                {
                                    var emails = patientEmail.Split(';');
                                    foreach (var e in emails)
                                    {
                                        if (!String.IsNullOrEmpty(e))
                                        {
                                            var getEmail = e.Trim();
                                            if (!recipients.Contains(getEmail))
                                            {
                                                recipients.Add(getEmail);
                                            }
                                        }
                                    }
                                }

                                foreach (PhoneNumber p in patient.PhoneNumbers)
                                {
                                    if (p.PhoneNumberType == "Mobile")
                                    {
                                        if (!String.IsNullOrEmpty(p.Domain))
                                        {
                                            var txtMsgEmail = new string(p.Number.Where(n => char.IsDigit(n)).ToArray()) + "@" + p.Domain;
                                            if (!textMessageRecipients.Contains(txtMsgEmail))
                                            {
                                                textMessageRecipients.Add(txtMsgEmail);
                                            }
                                        }
                                    }
                                }

                                var siteName = doc.Patient.Site.Name;
                                var dateFormat = patient.Site.DateFormat;
                                if (string.IsNullOrEmpty(dateFormat))
                                {
                                    dateFormat = "MM/dd/yyyy";
                                }
                                dateFormat += " h:mm tt";

                                var link = HttpContext.Current.Request.Url.AbsoluteUri.Replace(HttpContext.Current.Request.Url.PathAndQuery, "/") + "bstrap/signin.aspx";

                                string message = "";
                                if (patient.UseFrench)
                                {
                                    message = siteName +
                                        " vous a envoyé des renseignements qui peuvent comprendre un formulaire à remplir. " +
                                        "Cliquez sur le lien suivant pour vous connecter: " + link;
                                }
                                else
                                {
                                    message = "Information has been sent to you from " + siteName +
                                        ", which may include a form to be filled out. Click the following link to sign-in: " + link;
                                }
                                
                                recipients.AddRange(textMessageRecipients);

                                MailSender.MailRequest request = new MailSender.MailRequest
                                {
                                    HTMLMessageString = message,
                                    Recipients = recipients,
                                    SuccessfullSendLogPrefix = "MailTo for Draftable_PatientNotification"
                                };

                                MailSender.SuccessTrackerResponse response = MailSender.SendMail(request);

                                patientUser.HasSentNotificationBeforeUserSignedIn = true;
                                unitOfWork.DbContext.SaveChanges();
                            }
                        }
                    }
                }
            }
        }

        public static void SendCoordinatorAndAuthorNotificationsForDrafableForm(Document doc, UnitOfWorkScope unitOfWork, User forUser, ISecondOpinionBus bus)
        {
            // Send all coords and the authors a notification that something has been filled out

            if (forUser.Roles == "patientuser" && !doc.isDraft)
            {
                var patient = unitOfWork.DbContext.Patients.Where(x =>
                    x.PatientUser != null &&
                    x.PatientUser.UserID == forUser.UserID
                ).FirstOrDefault();

                List<string> recipients = new List<string>();
                List<string> textMessageRecipients = new List<string>();

                List<User> allUsers = unitOfWork.DbContext.Users.Where(x =>
                    x.CoordinatorAttr &&
                    x.Status != "Disabled" &&
                    x.Sites.Any(y => y.SiteID == patient.Site.SiteID)
                ).ToList();

                // remove users from the list who have no access to this patient (as SetPatientPassword does)
                allUsers = allUsers.Where(x => bus.UserHasAccessToPatient(x, patient)).ToList();

                allUsers.Add(doc.Author);

                // add users and their emails to the recipients list
                foreach (User user in allUsers)
                {
                    var coordEmail = user.Email;
                    if (!String.IsNullOrEmpty(coordEmail))
                    {
                        var emails = coordEmail.Split(';');
                        foreach (var e in emails)
                        {
                            if (!String.IsNullOrEmpty(e))
                            {
                                var getEmail = e.Trim();
                                if (!recipients.Contains(getEmail))
                                {
                                    recipients.Add(getEmail);
                                }
                            }
                        }
                    }

                    foreach (PhoneNumber p in user.PhoneNumbers)
                    {
                        if (p.PhoneNumberType == "Mobile")
                        {
                            if (!String.IsNullOrEmpty(p.Domain))
                            {
                                var txtMsgEmail = new string(p.Number.Where(n => char.IsDigit(n)).ToArray()) + "@" + p.Domain;
                                if (!textMessageRecipients.Contains(txtMsgEmail))
                                {
                                    textMessageRecipients.Add(txtMsgEmail);
                                }
                            }
                        }
                    }
                }

                var dateFormat = patient.Site.DateFormat;
                if (string.IsNullOrEmpty(dateFormat))
                {
                    dateFormat = "MM/dd/yyyy";
                }
                dateFormat += " h:mm tt";

                var text = patient.LastName + ", " + patient.FirstName + " (" + patient.VisibleID + ") has submitted \"" + doc.Description + "\" form on " + DateTime.Now.ToString(dateFormat) + " in site " + patient.Site.Name;
                recipients.AddRange(textMessageRecipients);

                MailSender.MailRequest request = new MailSender.MailRequest
                {
                    HTMLMessageString = text,
                    Recipients = recipients,
                    SuccessfullSendLogPrefix = "MailTo for SleepLabForm_AuthorAndCoordinatorNotification"
                };

                MailSender.SuccessTrackerResponse response = MailSender.SendMail(request);
            }
        }

        [WebMethod(EnableSession = true)]
        public SleepRecordClass LoadSleepRecord(int Id)
        {
            SleepRecordClass response = null;
            using (UnitOfWorkScope unitOfWork = new UnitOfWorkScope())
            {
                var sr = unitOfWork.DbContext.SleepRecords.Where(x => x.SleepRecordID == Id).FirstOrDefault();
                User CU = CurrentUser;
                if (CU == null || !Bus.UserHasAccessToPatient(CU, sr.Document.Patient))
                {
                    return response;
                }

                response = new SleepRecordClass();
                response.TotalSleepTime = sr.TotalSleepTime;

                response.Characteristics = new List<SleepRecordClass.SleepRecordCharClass>();

                Type pagesType = sr.GetType();
                for (int i = 0; i < 48; i++)
                {
                    PropertyInfo pi = pagesType.GetProperty("Time" + i);
                    var srChar = pi.GetValue(sr, null);
                    var record = srChar as SleepRecordChar;
                    if (record != null)
                    {
                        response.Characteristics.Add(new SleepRecordClass.SleepRecordCharClass
                        {
                            Time = i,
                            AlcholicDrink = record.AlcholicDrink,
                            CaffeinatedDrink = record.CaffeinatedDrink,
                            Excercise = record.Excercise,
                            Meal = record.Meal,
                            DownUp = record.DownUp,
                            SleepWake = record.SleepWake
                        });
                    }
                }
            }

            return response;
        }

        [WebMethod(EnableSession = true)]
        public int SaveSleepWakeQ(SleepWakeQClass request)
        {
            using (UnitOfWorkScope unitOfWork = new UnitOfWorkScope())
            {
                SleepWakeQuestionnaire sr = null;

                if (request.DocumentID <= 0)
                {
                    Referral referral = null;
                    if (request.ReferralID > 0)
                    {
                        referral = unitOfWork.DbContext.Referrals.Where(x => x.ReferralID == request.ReferralID).FirstOrDefault();
                    }

                    Patient patient = null;
                    if (request.PatientID > 0)
                    {
                        patient = unitOfWork.DbContext.Patients.Where(x => x.PatientID == request.PatientID).FirstOrDefault();
                    }

                    var doc = CreateDocument(unitOfWork, "d57ba3e1-3d41-488f-9c1a-159d1e4014fc", string.Empty, referral, patient, referral == null ? "Patient" : "Referral");

                    sr = unitOfWork.DbContext.Create<SleepWakeQuestionnaire>();
                    sr.Document = doc;
                    sr.Locked = false;
                    sr.Document.isDraft = request.IsDraft;
                    sr.Document.DraftDtTm = DateTime.Now;
                    SaveSleepWakeQControls(sr, request, unitOfWork);
                    unitOfWork.DbContext.Add(sr);

                    unitOfWork.DbContext.SaveChanges();

                    Bus.AuditEntry(new AuditParams
                    {
                        Action = "Create",
                        Source = "Form",
                        CUID = CurrentUser.UserID,
                        CUUsername = CurrentUser.UserName,
                        SiteID = sr.Document.Patient.Site.SiteID,
                        SiteName = sr.Document.Patient.Site.Name,
                        PatientID = sr.Document.Patient.PatientID,
                        PatientVisibleID = sr.Document.Patient.VisibleID,
                        ReferralID = sr.Document.Referral == null ? 0 : sr.Document.Referral.ReferralID,
                        ReferralVisibleID = sr.Document.Referral == null ? "" : sr.Document.Referral.SecondaryID,
                        ObjectType = doc.DocumentType.Name,
                        ObjectID = sr.SleepWakeQID,
                        ObjectAddtnl = ""
                    });
                }
                else
                {
                    sr = unitOfWork.DbContext.SleepWakeQuestionnaires.Where(x => x.Document.DocumentID == request.DocumentID).FirstOrDefault();
                    User CU = CurrentUser;
                    if (CU == null || !Bus.UserHasAccessToPatient(CU, sr.Document.Patient))
                    {
                        return -1;
                    }

                    if (request.IsDraft)
                    {
                        if (!sr.Document.isDraft)
                        {
                            sr.Document.isDraft = true;
                            if(CurrentUser.Roles != "patientuser")
                            {
                                sr.Document.DraftDtTm = DateTime.Now;
                            }
                        }
                    }
                    else
                    {
                        sr.Document.isDraft = false;
                    }

                    SaveSleepWakeQControls(sr, request, unitOfWork);
                    sr.Document.UpdatedDt = DateTime.Now;
                    unitOfWork.DbContext.SaveChanges();

                    Bus.AuditEntry(new AuditParams
                    {
                        Action = "Update",
                        Source = "Form",
                        CUID = CurrentUser.UserID,
                        CUUsername = CurrentUser.UserName,
                        SiteID = sr.Document.Patient.Site.SiteID,
                        SiteName = sr.Document.Patient.Site.Name,
                        PatientID = sr.Document.Patient.PatientID,
                        PatientVisibleID = sr.Document.Patient.VisibleID,
                        ReferralID = sr.Document.Referral == null ? 0 : sr.Document.Referral.ReferralID,
                        ReferralVisibleID = sr.Document.Referral == null ? "" : sr.Document.Referral.SecondaryID,
                        ObjectType = sr.Document.DocumentType.Name,
                        ObjectID = sr.SleepWakeQID,
                        ObjectAddtnl = ""
                    });
                }

                SendCoordinatorAndAuthorNotificationsForDrafableForm(sr.Document, unitOfWork, CurrentUser, Bus);
                SendPatientNotificationForDraftableForm(sr.Document, unitOfWork, Bus, CurrentUser);

                return sr.SleepWakeQID;
            }
        }

        private void SaveSleepWakeQControls(SleepWakeQuestionnaire sr, SleepWakeQClass request, UnitOfWorkScope unitOfWork)
        {
            sr.SleepingPillsAndEffects = request.SleepingPillsAndEffects; // Check the sleeping pills and if it's Yes also check what effects them on the next day(s)
            sr.OtherNighttimeBehaviors = request.OtherNighttimeBehaviors;
            sr.SleepProblem = request.SleepProblem; // 1 General sleep problem 
            sr.SleepProblemBegan = request.SleepProblemBegan; // 2 When did this start?
            sr.JobRequiresShiftWork = request.JobRequiresShiftWork; // 3 Occupation requires shift work
            sr.Occupation = request.Occupation; // 4 Occupation
            sr.IdealSleepHours = request.IdealSleepHours; // 5 Approximately how many hours do you ideally consider to obtain additional sleep during any 24 hour period
            sr.WeekBedTime = request.WeekBedTime; // 6 During the past 4 weeks, what hour did you go to bed during the week?
            sr.WeekendBedTime = request.WeekendBedTime; // 6 During the past 4 weeks, what hour did you go to bed on weekends?
            sr.WeekGetUpTime = request.WeekGetUpTime; // 6 During the past 4 weeks, what hour did you get up during the week?
            sr.WeekendGetUpTime = request.WeekendGetUpTime; // 6 During the past 4 weeks, what hour did you get up on weekends?
            sr.WeekActualSleepHours = request.WeekActualSleepHours; // 6 How many hours of ACTUAL sleep do you get during the week?
            sr.WeekendActualSleepHours = request.WeekendActualSleepHours; // 6 How many hours of ACTUAL sleep do you get on weekends?
            sr.HowLongToFallAsleepMins = request.HowLongToFallAsleepMins; // 7 How long does it usually take you from the time you turn out the lights until you FALL ASLEEP?
            sr.WakeUpPerNightAmount = request.WakeUpPerNightAmount; // 8 How many times do you usually wake up during the night?
            sr.MinutesToSleepAgain = request.MinutesToSleepAgain; // 9 When you wake up at night, how long does it usually take you to get back to sleep?
            sr.FeelAfterNightSleep = request.FeelAfterNightSleep; // 10 Do you generally feel well rested after a night's sleep?
            sr.Sleep12HoursOrMore = request.Sleep12HoursOrMore; // 11 Do you ever sleep 12 hours or more at one time?
            sr.DaytimeNaps = request.DaytimeNaps; // 12 Do you take daytime naps? Check yes or no
            sr.HowManyDaytimeNaps = request.HowManyDaytimeNaps; // 12 How many daytime naps do you take?
            sr.LengthOfNap = request.LengthOfNap; // 12 How long are these naps?
            sr.WhyNoDaytimeNaps = request.WhyNoDaytimeNaps; // 12 If you don't have daytime naps, why not?
            sr.AfterNapFeel = request.AfterNapFeel; // 12 How do you feel after a nap?
            sr.Snore = request.Snore; // 13 Do you snore?
            sr.HowOftenSnore = request.HowOftenSnore; // 13 How often do you either PERSONALLY snore or are told you snore?
            sr.SnoringDescribedAs = request.SnoringDescribedAs; // 13 I consider snoring to be...
            sr.SnoringCauses = request.SnoringCauses; // 13 People can snore because...
            sr.SnoreInAllSleepPositions = request.SnoreInAllSleepPositions; // 13 I snore in ALL sleeping positions
            sr.SnoringStatedAge = request.SnoringStatedAge; // 13 When did you start snoring (or, if someone said you snored, when did you start hearing that you snored)? (Check one.)
            sr.HoldBreathWhileSleep = request.HoldBreathWhileSleep; // 14 Have you ever woken up gasping for breath?
            sr.HaveNasalObstruction = request.HaveNasalObstruction; // 15 Do you have nasal obstruction?
            sr.WakeUpBreathProblems = request.WakeUpBreathProblems; // 16 Do you ever wake up unable to breath?
            sr.WakeUpWithHeadache = request.WakeUpWithHeadache; // 17 Do you ever wake up with a headache?
            sr.WakeUpWithSoreOrDryThroat = request.WakeUpWithSoreOrDryThroat; // 18 Do you ever wake up with a sore or dry throat?
            sr.SedentaryFightOrFallAsleep = request.SedentaryFightOrFallAsleep; // 19 When you are sedentary (reading, TV, sitting), do you fight to stay awake or do you fall asleep?
            sr.DrivingFightSleep = request.DrivingFightSleep; // 20 While driving (when sitting in traffic at a stop light, driving), do you fight to stay awak or do you fall asleep?
            sr.DrowsinessGreatest = request.DrowsinessGreatest; // 21 When do you feel the greatest drowsiness, when you are inactive or when you are doing something? Only answer for mornings, evenings and other times of the day when you are inactive (like doing daily things)
            sr.RecentProblemsConcentrating = request.RecentProblemsConcentrating; // 22 Have you been having recent problems with concentrating and keeping focused?
            sr.RecentProblemsRememberingThigns = request.RecentProblemsRememberingThigns; // 22 Have you been having recent problems with remembering things?
            sr.RecentProblemsMakingDescisions = request.RecentProblemsMakingDescisions; // 22 Have you been having recent problems with making descisions?
            sr.RecentProblemsThinkingThroughThings = request.RecentProblemsThinkingThroughThings; // 22 Have you been having recent problems with thinking clearly, staying smart and "being able to figure things out"? 
            sr.RecentProblemsStrangeThingsWithoutRealizing = request.RecentProblemsStrangeThingsWithoutRealizing; // 22 Have you been having recent problems with doing strange things and not realizing what you're doing?
            sr.RecentProblemsStress = request.RecentProblemsStress; // 22 Have you been having recent problems with stress?
            sr.RecentProblemsSadness = request.RecentProblemsSadness; // 22 Have you been having recent problems with feeling sad or blue?
            sr.RecentProblemsDepression = request.RecentProblemsDepression; // 22 Have you been having recent problems with depression?
            sr.RecentProblemsWorryingAboutMoney = request.RecentProblemsWorryingAboutMoney; // 22 Have you been having recent problems with worrying a lot about money, health, family problems or your job?
            sr.RecentProblemsForgettingPeriodsOfTime = request.RecentProblemsForgettingPeriodsOfTime; // 22 Have you been having recent problems with forgetting periods of time or time and speed in general? (Like losing time between driving from one place to the next)
            sr.DepressionAnxietyOrStressInterference = request.DepressionAnxietyOrStressInterference; // 23 If you have feelings of depression, anxiety or stress, do these seem to interfere with your life in general?
            sr.DepressionAnxietyOrStressInterferenceExplanation = request.DepressionAnxietyOrStressInterferenceExplanation; //23 If you answered yes to the question above, please explain how this interferes with your life
            sr.DecreaseInSexualFunctionAbility = request.DecreaseInSexualFunctionAbility; // 24 If you have a decrease in sexual function ability, do you think that this problem is related to an overall decreased energy?
            sr.DecreaseInSexualInterest = request.DecreaseInSexualInterest; // 25 If you have a decrease in sexual interest, do you think that this problem is related to an overall decreased energy?
            sr.SuddenWeeknessWhenLaughingAngryOrScared = request.SuddenWeeknessWhenLaughingAngryOrScared; // 26 If you ever experience sudden muscle weakness when laughing, angry or scared? (or feeling your knees buckle)
            sr.FeelParalysedWhenFallingOrWakingFromSleep = request.FeelParalysedWhenFallingOrWakingFromSleep; // 27 If you ever feel "paralyzed" (can't move) when falling asleep(______) or when waking up(______)? Check one of these.
            sr.SeeOrHearThingsThatArntRealWhenLyingInBed = request.SeeOrHearThingsThatArntRealWhenLyingInBed; // 28 If you ever see or hear things that aren't real when you're lying in bed trying to fall asleep or trying to fall back asleep? 
            sr.DreamDuringNaps = request.DreamDuringNaps; // 29 If you ever have dream-like experiences during naps?
            sr.DreamImmediatelyAfterFallingAsleep = request.DreamImmediatelyAfterFallingAsleep; // 30 If you ever have dream-like experiences immediately after falling asleep at night?
            sr.FeelingOfRestlessLegs = request.FeelingOfRestlessLegs; // 31 If you ever have a feeling of "restless legs"? (A feeling of something "crawling up" my legs; a feeling of burning, pain or pins and needles)
            sr.KickOrTwitchLegsWhenAsleep = request.KickOrTwitchLegsWhenAsleep; // 32 If you ever kick or twitch your legs while you're asleep?
            sr.LegCrampsAtNight = request.LegCrampsAtNight; // 33 If you ever have leg cramps at night?
            sr.WakeUpWithMuscleOrJointPains = request.WakeUpWithMuscleOrJointPains; // 34 If you ever wake up with muscle or joint pains?
            sr.StiffAndAchyAfterNightsSleep = request.StiffAndAchyAfterNightsSleep; // 35 If after a night's sleep, you feel stiff and achy?
            sr.TossAndTurnAnExtremeAmount = request.TossAndTurnAnExtremeAmount; // 36 If you ever toss and turn an extreme amount all night?
            sr.BehaveStrangelyNotFullyAwake = request.BehaveStrangelyNotFullyAwake; // 37 If you ever behave strangely and are not fully awake?
            sr.Sleepwalk = request.Sleepwalk; // 38 If you ever sleepwalk? 
            sr.TalkOrScreamInSleep = request.TalkOrScreamInSleep; // 39 If you ever talk or scream in your sleep? 
            sr.GrindTeethWhileAsleep = request.GrindTeethWhileAsleep; // 40 If you ever grind your teeth while asleep? 
            sr.WakeUpCoughing = request.WakeUpCoughing; // 41 If you ever wake up coughing? 
            sr.WakeUpWithStomachAcidTaste = request.WakeUpWithStomachAcidTaste; // 42 If you ever wake up with the taste of stomach acid in your mouth? 
            sr.WakeUpWithHeartaBeatingFastOrIrregular = request.WakeUpWithHeartaBeatingFastOrIrregular; // 43 If you ever wake up with your heart going really fast or irregularly? 
            sr.Exercise = request.Exercise; // 44 Do you exercise? 
            sr.ExerciseKind = request.ExerciseKind; // 44 What kind of exercise do you do?
            sr.ExerciseTimeOfDay = request.ExerciseTimeOfDay; // 44 When do you exercise? (Time of day)
            sr.ExersiceHowOften = request.ExersiceHowOften; // 44 How often do you exercises? 
            sr.TobaccoOrVapeInPast6Months = request.TobaccoOrVapeInPast6Months; // 45 Tobacco use: Check any that you have in the past 6 months.
            sr.TobaccoFormCigarettes = request.TobaccoFormCigarettes; // 45 Tobacco use: Form Cigarettes? 
            sr.TobaccoFormCigars = request.TobaccoFormCigars; // 45 Tobacco use: Form Cigars? 
            sr.TobaccoFormPipes = request.TobaccoFormPipes; // 45 Tobacco use: Form Pipes (intentionally not tobacco)? 
            sr.TobaccoFormSmokeless = request.TobaccoFormSmokeless; // 45 Tobacco use: Form Smokeless (chewing tobacco or snuff)?
            sr.TobaccoPerDayOrMonth = request.TobaccoPerDayOrMonth; // 45 How many packs/tins /cigars per day or month
            sr.DrinkAlcohol = request.DrinkAlcohol; // 46 Use of Alcohol
            sr.AverageAlcoholConsumptionPerDay = request.AverageAlcoholConsumptionPerDay; // 46 Average daily consumption (no. of cans/glasses/shots)? Check only the ones that apply. 
            sr.UseStreetDrugs = request.UseStreetDrugs; // 47 Use of street drugs
            sr.StreetDrugsKind = request.StreetDrugsKind; // 47 What drugs do you take?
            sr.StreetDrugsHowOften = request.StreetDrugsHowOften; // 47 How often do you take these drugs?
            sr.DrinkCaffeinatedBeverages = request.DrinkCaffeinatedBeverages; // 48 Use of Caffeinated beverages? 
            sr.CaffeinatedBeveragesTimesOfDay = request.CaffeinatedBeveragesTimesOfDay; // 48 Caffeinated beverage time of consumption
            sr.CaffeinatedBeveragesHowMuchPerDay = request.CaffeinatedBeveragesHowMuchPerDay; // 48 How much caffeinated beverage do you drink per day?
            sr.CurrentWeightKgs = request.CurrentWeightKgs; // 49 Weights and measures
            sr.FiveYearsAgoWeightKgs = request.FiveYearsAgoWeightKgs;
            sr.CurrentHeight = request.CurrentHeight;
            sr.WorkTotalHoursAWeek = request.WorkTotalHoursAWeek;
        }
    }
}
