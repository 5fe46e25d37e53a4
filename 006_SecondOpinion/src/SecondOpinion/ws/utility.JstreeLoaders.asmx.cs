using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Services;
using System.Web.Script.Services;
using System.Xml.Serialization;
using SecondOpinion.DataModel;
using System.Collections.Generic;
using LanraZo;
using System.Collections;
using System.Security.Cryptography;
using MySql.Data.MySqlClient;
using System.Text.RegularExpressions;
using System.Web.Security;
using LanraZo.Util;
using System.Security;
using System.IO.Compression;
using SecondOpinion.Bus;
using SecondOpinion.ws;
using System.Diagnostics;
using System.DirectoryServices;
using S3DSEncDec;
using Newtonsoft.Json;

namespace SecondOpinion.ws
{
    public partial class utility : System.Web.Services.WebService
    {
#if false // left out: SaveGroup is built from utility.GroupManagement
        [WebMethod(EnableSession = true)]
        public GroupAssignmentResponse SaveGroup(SaveGroupRequest request)
        {
            GroupAssignmentResponse returnValue = new GroupAssignmentResponse();

            try
            {
                if (SecondOpinionBus.Instance.IsLoggedIn(Context) == false)
                    throw new Exception("User is not logged in.");
                var cu = SecondOpinionBus.Instance.GetCurrentUser(Context);
                if (cu.isAdmin == false)
                    throw new Exception("User is not an admin.");
                if (string.IsNullOrWhiteSpace(request.groupName))
                    throw new Exception("Group name is required.");

                Group modelGroup;
                if (request.groupId == 0)
                {
                    modelGroup = new Group
                    {
                        Name = request.groupName,
                        CreatedDt = DateTime.Now,
                        Deleted = false,
                        Site = new Site { SiteID = cu.Site.SiteID }
                    };
                }
                else
                {
                    modelGroup = SecondOpinionBus.Instance.GetGroup(request.groupId);
                    if (modelGroup == null || modelGroup.Site == null || modelGroup.Site.SiteID != cu.Site.SiteID)
                        throw new Exception("Group does not belong to the user's site.");
                    modelGroup.Name = request.groupName;
                }

                SecondOpinionBus.Instance.SaveGroup(modelGroup);

                List<int>
                    patient_Ids = new List<int>(),
                    user_Ids = new List<int>(),
                    patientsOfSite_Ids = SecondOpinionBus.Instance.GetPatientGroupAssignment(cu.Site.SiteID, true).Select(x => x.ClassId).ToList(),
                    usersOfSite_Ids = SecondOpinionBus.Instance.GetUserGroupAssignment(cu.Site.SiteID, true).Select(x => x.ClassId).ToList();

                foreach (String id in request.selectedObjects)
                {
                    var patientOrUser = Regex.Split(id, "_");
                    if (patientOrUser[0].ToUpper() == "PATIENT")
                    {
                        patient_Ids.Add(Int32.Parse(patientOrUser[1]));
                    }
                    else if (patientOrUser[0].ToUpper() == "USER")
                    {
                        user_Ids.Add(Int32.Parse(patientOrUser[1]));
                    }
                    else
                    {
                        throw new Exception("Invalid id: " + id);
                    }
                }

                var gpas = SecondOpinionBus.Instance.GetPatientGroupAssignment(modelGroup.GroupID);
                foreach (var gpa in gpas)
                {
                    if (patient_Ids.Contains(gpa.ClassId) == false)
                        SecondOpinionBus.Instance.DeleteGroupPatientAssignment(gpa.GroupPatientAssignmentID);
                    else
                        patient_Ids.Remove(gpa.ClassId);
                }
                foreach (var pId in patient_Ids)
                {
                    if (patientsOfSite_Ids.Contains(pId))
                    {
                        SecondOpinionBus.Instance.SaveGroupPatientAssignment(new GroupPatientAssignment
                        {
                            ClassId = pId,
                            Group = modelGroup
                        });
                    }
                }

                var gUas = SecondOpinionBus.Instance.GetUserGroupAssignment(modelGroup.GroupID);
                foreach (var gUa in gUas)
                {
                    if (user_Ids.Contains(gUa.ClassId) == false)
                        SecondOpinionBus.Instance.DeleteGroupUserAssignment(gUa.GroupUserAssignmentID);
                    else
                        user_Ids.Remove(gUa.ClassId);
                }
                foreach (var uId in user_Ids)
                {
                    if (usersOfSite_Ids.Contains(uId))
                    {
                        SecondOpinionBus.Instance.SaveGroupUserAssignment(new GroupUserAssignment
                        {
                            ClassId = uId,
                            Group = modelGroup
                        });
                    }
                }

                for (int i = 0; i < cu.Groups.Count; i++)
                {
                    if (cu.Groups[i].GroupID == request.groupId)
                    {
                        cu.Groups.RemoveAt(i);
                    }
                }
                SecondOpinionBus.Instance.SaveUser(cu);
            }
            catch (Exception ex)
            {
                returnValue.errors.Add(ex.StackTrace);
                returnValue.success = false;
            }

            return returnValue;
        }
#endif

        [WebMethod(MessageName = "helloDanFileUpload", EnableSession = true)]
        public GetImagesForAdvImageViewerClassResponse helloDanFileUpload(GetImagesForAdvImageViewerClassRequest request)
        {
            return GetImagesForAdvImageViewerClass(request);
        }

        [WebMethod(EnableSession = true)]
        public GetImagesForAdvImageViewerClassResponse GetImagesForAdvImageViewerClass(GetImagesForAdvImageViewerClassRequest request)
        {
            GetImagesForAdvImageViewerClassResponse returnValue = new GetImagesForAdvImageViewerClassResponse();
            // Sites, patients and documents are read lazily after the bus and Dal calls: one context for the call.
            using var scope = new UnitOfWorkScope();

            try
            {
                if (UserIsAuthenticated() == false)
                    throw new Exception("User is not logged in.");
                var cu = CurrentUser;

                IEnumerable<Document> documents;

                var URLPrefix = HttpContext.Current.Request.Url.AbsoluteUri.Replace(HttpContext.Current.Request.Url.PathAndQuery, "/");

                //-textual key?
                int textualKey = 0;
                if (int.TryParse(request.id, out textualKey))
                {
                    var p = SecondOpinionBus.Instance.Dal.GetPatientByPatientID(textualKey);
                    documents = p.Documents;
                    if (IsOkWithSecurity(new ObjectInfo(p), p) == false)
                        throw new Exception("You don't have access to this patient's files");

                    if (isServiceAdmin() == false && cu.UserID != textualKey)
                        throw new Exception("You are not allowed to get the documents of other users!");
                }
                else
                {
                    var doc = SecondOpinionBus.Instance.Dal.GetDocumentByDocumentID(int.Parse(request.id.Substring(request.id.IndexOf('_') + 1)));
                    documents = new[] { doc };

                    if (IsOkWithSecurity(new ObjectInfo(doc), doc.Patient) == false)
                        throw new Exception("You don't have access to this patient's files");
                }

                //-textualkey is the patient ID
                           
                returnValue.files = documents.Where(docIsImage).Select(x => new GetImagesForAdvImageViewerClassResponse
                {
                    docId = x.DocumentID,
                    tooltip = x.Description,
                    url = URLPrefix + @"documenthandler.ashx?did=" + x.DocumentID.ToString() + @"&size=l&speed=3&style=1",
                    metadata = GetMetaData(x),
                    patientId = x.Patient.PatientID,
                    toolstate = GetDocCSToolState(new GetDocCSToolStateRequest { DocID = x.DocumentID })
                }).ToList();
            }
            catch (Exception ex)
            {
                returnValue.errors.Add(ex.Message + "\n\n" + ex.StackTrace);
            }

            return returnValue;
        }

        [WebMethod(EnableSession = true)]
        public JstreeSiteData[] GetJstreeSites(object dummy)
        {
            var returnValue = new List<JstreeSiteData>();
            using var scope = new UnitOfWorkScope();
            if (UserIsAuthenticated() == false)
                throw new Exception("User is not logged in.");
            var cu = CurrentUser;

            var sites = SecondOpinionBus.Instance.Dal.GetSites();

            foreach (Site s in sites)
            {
                if (s.ParentSite != null)
                {
                    continue;
                }

                if (SecondOpinionBus.Instance.UserHasAccessToSite(cu, s) == false)
                {
                    continue;
                }

                returnValue.Add(new JstreeSiteData
                {
                    attr = new JstreeSiteDataAttr
                    {
                        id = s.SiteID.ToString(),
                        parentId = s.ParentSite == null ? "0" : s.ParentSite.SiteID.ToString(),
                        rel = "Site"
                    },
                    data = s.Name,
                    children = GetSitesRecursive(sites, s, false).OrderBy(x => x.data).ToArray()
                });
            }

            return returnValue.ToArray();
        }

        [WebMethod(EnableSession = true)]
        public JstreeSiteData[] GetJstreeSitesWithStudies(JsTreesRqWithPatientData dummy)
        {
            var returnValue = new List<JstreeSiteData>();
            using var scope = new UnitOfWorkScope();
            if (UserIsAuthenticated() == false)
                throw new Exception("User is not logged in.");
            var cu = CurrentUser;

            var sites = SecondOpinionBus.Instance.Dal.GetSites();

            foreach (var s in sites)
            {
                if (s.ParentSite != null)
                {
                    continue;
                }

                if (SecondOpinionBus.Instance.UserHasAccessToSite(cu, s) == false)
                {
                    continue;
                }

                returnValue.Add(new JstreeSiteData
                {
                    attr = new JstreeSiteDataAttr
                    {
                        id = s.SiteID.ToString(),
                        parentId = s.ParentSite == null ? "0" : s.ParentSite.SiteID.ToString(),
                        rel = "Site"
                    },
                    data = s.Name,
                    children = GetSitesRecursive(sites, s, false).OrderBy(x => x.data).ToArray()
                });
            }

            var groups = SecondOpinionBus.Instance.GetGroups();
            var patientsGroups = SecondOpinionBus.Instance.GetPatientGroupAssignment();
            var usersGroups = SecondOpinionBus.Instance.GetUserGroupAssignment();

            {
                var selectedPatients = returnValue.Where(x => x.data.ToString() == "Patients").FirstOrDefault();

                foreach (var patient in groups)
                {
                    if (selectedPatients.children.Where(x => x.data.ToString() == patient.Name).FirstOrDefault() == null)
                    {
                        selectedPatients.children = selectedPatients.children.Concat(new[] {
                                new JstreeSiteData {
                                    attr = new JstreeSiteDataAttr{
                                        id =  patient.GroupID.ToString(),
                                        rel = "Group"
                                    },
                                    data = patient.Name,
                                    children = GetGroupSitesRecursive(patientsGroups, patient, true).OrderBy(x => x.data).ToArray()
                                }
                            }).OrderBy(x => x.data).ToArray();
                    }
                }
            }

            return returnValue.ToArray();
        }

        [WebMethod(EnableSession = true)]
        public JstreeSiteData[] GetJstreeDocuments(object dummy)
        {
            var returnValue = new List<JstreeSiteData>();
            using var scope = new UnitOfWorkScope();
            if (UserIsAuthenticated() == false)
                throw new Exception("User is not logged in.");
            var cu = CurrentUser;

            var sites = SecondOpinionBus.Instance.Dal.GetSites();

            foreach (var s in sites)
            {
                // here, we're presumably only showing the root nodes or something
                if (s.ParentSite != null)
                {
                    continue;
                }

                // exclude sites the current user is not part of
                if (SecondOpinionBus.Instance.UserHasAccessToSite(cu, s) == false)
                {
                    continue;
                }

                returnValue.Add(new JstreeSiteData
                {
                    attr = new JstreeSiteDataAttr
                    {
                        id = s.SiteID.ToString(),
                        parentId = s.ParentSite == null ? "0" : s.ParentSite.SiteID.ToString(),
                        rel = "Site",
                        descr = s.Description,
                        Background = HttpUtility.UrlEncode(s.ImageURL ?? ""),
                        Profile = HttpUtility.UrlEncode((((s.Patients.Count > 0) ? s.Patients.Select(x => x.ImageURL ?? string.Empty).FirstOrDefault() : s.ImageURL) ?? string.Empty)),
						TimesViewed = s.NumberOfTimesViewed,
						TotalEncounters = SecondOpinionBus.Instance.CountDocumentsDeep(s),
						RootUrl = HttpContext.Current.Request.Url.AbsoluteUri.Replace(HttpContext.Current.Request.Url.PathAndQuery, "/")
                    },
                    data = s.Name + " (" + s.SiteID + ")",
                    children = GetAllRecursive(sites, s, false, false).OrderBy(x => x.data).ToArray()
                });

                var siteNode = returnValue.Last();
                siteNode.children = siteNode.children.Concat(
                    SecondOpinionBus.Instance.GetPatientsQuery(cu)
                    .Where(x => IsOkWithSecurity(new ObjectInfo(x), x))
                    .OrderBy(x => x.PatientID)
                    .Where(p => p.Site.SiteID == s.SiteID && (p.Referrals.Count > 0))
                    .Select(p => new JstreeSiteData
                    {
                        data = string.Concat(p.LastName, ",", p.FirstName, " (", p.PatientUser?.UserID, ")"),
						attr = new JstreeSiteDataAttr
						{
						    id = "Patient_" + p.PatientID.ToString(),
						    rel = "Patient",
						    viewer = "ReferralListingsPage",
						    SSN = p.SPatientID ?? string.Empty
						},
                        children = p.Referrals.Where(x => IsOkWithSecurity(new ObjectInfo(x), x.Patient)).Select(pr =>
                            new JstreeSiteData
                            {
                                data = Regex.Split(pr.Summary, "#ENCOUNTER#")[0],
                                attr = new JstreeSiteDataAttr
                                {
                                    id = "CaseId_" + pr.ReferralID.ToString(),
                                    rel = "Referral",
                                    viewer = "ReferralListingsPage"
                                }
                            }).ToArray()
                    })
                    ).OrderBy(zz => zz.data).ToArray();
            }

            return returnValue.ToArray();
        }

        [WebMethod(EnableSession = true)]
        public JstreeSiteData[] GetJstreeMyImages(JstreeRequest dummy)
        {
            var USER_ID = this.CurrentUser.UserID;
            var CurrentUser = GetUser(USER_ID);
            var SqlCommand = @"
select Sites.SiteID, ParentSiteID, sites.Name, dbo.GetAllChildSites(Sites.SiteID), case b.DocumentID >0 when 1 then 'True' else 'False' end as hasImage from Sites
left join
	(select SiteID, a.DocumentID, a.PatientID, a.ReferralID from documents a
	inner join Referrals b on(a.ReferralID=b.ReferralID)
	inner join Patients c on(b.PatientID=c.PatientID)
	inner join Users d on(c.UserID=d.UserID)
	where DocumentID in 
		(select distinct DocumentID from DocumentImages)) as b
on(Sites.SiteID=b.SiteID)
where 
	Sites.SiteID>0 and Sites.SiteID in
		(select distinct SiteID from patients a 
		inner join PatientGroupAssignments b on(a.PatientID=b.ClassId) 
		inner join Groups c on(b.GroupID=c.GroupID) 
		inner join GroupUserAssignments d on(c.GroupID=d.GroupId)
		inner join Users e on(d.ClassId=e.UserID)
		where d.ClassId=@USER_ID and SiteID<>0)
group by Sites.SiteID, dbo.GetAllChildSites(Sites.SiteID), ParentSiteID, sites.Name , case b.DocumentID >0 when 1 then 'True' else 'False' end
            ";
            var returnValue = new List<JstreeSiteData>();
            if (UserIsAuthenticated() == false)
                throw new Exception("User is not logged in.");
            var cu = CurrentUser;

            using (var scope = new UnitOfWorkScope())
            using (var connection = new MySqlConnection(((System.Data.Entity.DbContext)scope.DbContext).Database.Connection.ConnectionString))
            using (var cmd = new MySqlCommand(SqlCommand, connection))
            {
                cmd.Parameters.Add("@USER_ID", MySqlDbType.Int32);
                cmd.Parameters["@USER_ID"].Value = USER_ID;

                connection.Open();
                cmd.CommandTimeout = 9999;
                var da = new MySqlDataAdapter(cmd);
                var dt = new DataTable("t");
                da.Fill(dt);

                // ParentSiteID is null
                var rootsRows = dt.Select().Where(x => x["HasImage"] .ToString()== bool.TrueString).Where(x => Int32.Parse(x["SiteID"].ToString()) != 0);
                var roots = rootsRows.Where(x => string.IsNullOrEmpty(x["ParentSiteID"].ToString())).ToList();
                Action<JstreeSiteData, DataRow> test = null;
                test = (parent, child) =>
                {
                    var children = dt.Select().Where(x => x["HasImage"].ToString() == bool.TrueString).Where(x => x["ParentSiteID"].ToString() == child["SiteID"].ToString()).ToList();

                    foreach (var childRow in children)
                    {
                        var childSite = new JstreeSiteData
                        {
                            attr = new JstreeSiteDataAttr
                            {
                                id = childRow["SiteID"].ToString(),
                                parentId = childRow["ParentSiteID"] == null ? "0" : childRow["ParentSiteID"].ToString(),
                                rel = "Site"
                            },
                            data = childRow["Name"].ToString(),
                            children = new JstreeSiteData[] { }
                        };
                        parent.children = parent.children.Concat(new[] { childSite }).ToArray();
                        test(childSite, childRow);
                    }
                };
                foreach (var root in roots)
                {
                    var nodeToAdd = new JstreeSiteData
                    {
                        attr = new JstreeSiteDataAttr
                        {
                            id = root["SiteID"].ToString(),
                            parentId = root["ParentSiteID"].ToString() == null ? "0" : root["ParentSiteID"].ToString(),
                            rel = "Site"
                        },
                        data = root["Name"].ToString(),
                        children = new JstreeSiteData[] { }
                    };

                    root["SiteID"] = 0;
                    returnValue.Add(nodeToAdd);

                    test(nodeToAdd, root);
                }
            }

            return returnValue.ToArray();
        }

        [WebMethod(EnableSession = true)]
        public JstreeSiteData[] GetJstreeMyImages_timeout(JstreeRequest dummy)
        {
            var returnValue = new List<JstreeSiteData>();
            using var scope = new UnitOfWorkScope();
            if (UserIsAuthenticated() == false)
                throw new Exception("User is not logged in.");
            var cu = CurrentUser;

            var sites = SecondOpinionBus.Instance.Dal.GetSites();
            var sitesWithDocs = SecondOpinionBus.Instance.Dal.GetDocuments().Select(x => x.Referral.Patient.Site.SiteID).ToList();
            foreach (var s in sites)
            {
                // here, we're presumably only showing the root nodes or something
                if (s.ParentSite != null)
                {
                    continue;
                }
                if (sitesWithDocs.Contains(s.SiteID) == false)
                {
                    continue;
                }

                // exclude sites the current user is not part of
                if (SecondOpinionBus.Instance.UserHasAccessToSite(cu, s) == false)
                {
                    continue;
                }
                var sitesDescandants = SecondOpinionBus.Instance.getSitesRecursive(s);
                if (sitesDescandants.ToList().Exists(x=> sitesWithDocs.Contains(x.SiteID)))
                {
                    continue;
                }

                returnValue.Add(new JstreeSiteData
                {
                    attr = new JstreeSiteDataAttr
                    {
                        id = s.SiteID.ToString(),
                        parentId = s.ParentSite == null ? "0" : s.ParentSite.SiteID.ToString(),
                        rel = "Site"
                    },
                    data = s.Name,
                    children = GetAllRecursive(sites, s, false, true)
                    .OrderBy(zz => zz.data).ToArray()
                });

                var siteNode = returnValue.Last();
                siteNode.children = siteNode.children.Concat(
                    SecondOpinionBus.Instance.GetPatientsQuery(cu).OrderBy(x => x.PatientID)
                    .Where(x => IsOkWithSecurity(new ObjectInfo(x), x))
                    .Where(p => p.Site.SiteID == s.SiteID && p.Referrals != null && (p.Referrals.Count > 0))
                    .Select(p => new JstreeSiteData
                    {
                        data = p.FirstName + " " + p.LastName,
                        attr = new JstreeSiteDataAttr { id = "Patient_" + p.PatientID.ToString(), rel = "Patient", viewer = "usermessage_content" },
                        children = p.Referrals.Where(x => IsOkWithSecurity(new ObjectInfo(x), x.Patient)).Select(pr =>
                            new JstreeSiteData
                            {
                                data = pr.CreatedDt.ToString("g"),
                                attr = new JstreeSiteDataAttr { id = "Referral_" + pr.ReferralID.ToString(), rel = "Referral", viewer = "usermessage_content" },
                                children = pr.Documents.Where(zz => docIsImage(zz)).Where(x => IsOkWithSecurity(new ObjectInfo(x), x.Patient)).Select(rd => new JstreeSiteData
                                {
                                    data = rd.Description,
                                    attr = new JstreeSiteDataAttr
                                    {
                                        id = "Document_" + rd.DocumentID.ToString(),
                                        rel = rd.DocumentType.GUID,
                                        viewer = rd.DocumentType.ViewPageName,
                                        tooltip = rd.Description,
                                        type = docIsImage(rd) ? "Image" : "",
                                        metadata = GetMetaData(rd),
                                        patId = rd.Patient.PatientID
                                    }
                                }).ToArray()
                            }).ToArray()
                    })).OrderBy(zz => zz.data).ToArray();
            }

            return returnValue.ToArray();
        }

        #region Helpers

#if false // left out: GetSitesRecursive is built from utility.ShareCreation
        private IEnumerable<JstreeSiteData> GetSitesRecursive(IEnumerable<Site> sites, Site parentSite, bool onlyImages)
        {
            return sites.Where(x => x.ParentSite == parentSite).Select(s => new JstreeSiteData
            {
                attr = new JstreeSiteDataAttr
                {
                    id = s.SiteID.ToString(),
                    parentId = (s.ParentSite == null) ? "0" : s.ParentSite.SiteID.ToString(),
                    rel = "Site"
                },
                data = s.Name,
                children = GetSitesRecursive(sites, s, onlyImages).OrderBy(x => x.data).ToArray()
            });
        }
#endif

        private IEnumerable<JstreeSiteData> GetSitesRecursiveFromDataTable(DataTable sites, DataRow parentSite, bool onlyImages)
        {
            return sites.Select().Where(x => x["PARENTID"] == parentSite["SITEID"]).Select(s => new JstreeSiteData
            {
                attr = new JstreeSiteDataAttr
                {
                    id = s["SITEID"] as string,
                    parentId = s["PARENTID"] as string,
                    rel = "Site"
                },
                data = s["SITENAME"] as string,
                children = GetSitesRecursiveFromDataTable(sites, s, onlyImages).OrderBy(x => x.data).ToArray()
            });
        }

        private IEnumerable<JstreeSiteData> GetGroupSitesRecursive(IEnumerable<GroupPatientAssignment> gpas, SecondOpinionBus.GroupWrapper parentGrp, bool onlyImages)
        {
            // A group holds patients and users, not groups: the parent group's own rows are not its children.
            if (parentGrp.Name == "Patients")
                return gpas.Where(x => x.GroupID != parentGrp.GroupID && SecondOpinionBus.Instance.GetPatientGroupAssignment(x.GroupID).Where(y => y.GroupID == parentGrp.GroupID).Count() == 1).Select(x => new JstreeSiteData
                {
                    attr = new JstreeSiteDataAttr
                    {
                        id = x.GroupID.ToString(),
                        rel = "Site"
                    },
                    data = x.GroupName,
                    children = GetGroupSitesRecursive(gpas, new SecondOpinionBus.GroupWrapper { GroupID = x.GroupID }, onlyImages).OrderBy(y => y.data).ToArray()
                });
            else
                return gpas.Where(x => x.GroupID != parentGrp.GroupID && SecondOpinionBus.Instance.GetUserGroupAssignment(x.GroupID).Where(y => y.GroupID == parentGrp.GroupID).Count() == 1).Select(x => new JstreeSiteData
                {
                    attr = new JstreeSiteDataAttr
                    {
                        id = x.GroupID.ToString(),
                        rel = "Site"
                    },
                    data = x.GroupName,
                    children = GetGroupSitesRecursive(gpas, new SecondOpinionBus.GroupWrapper { GroupID = x.GroupID }, onlyImages).OrderBy(y => y.data).ToArray()
                });
        }

#if false // left out: GetAllRecursive is built from utility.ObjectContents
        public IEnumerable<JstreeSiteData> GetAllRecursive(IEnumerable<Site> sites, Site parentSite, bool onlyReferrals, bool onlyImages)
        {
            var sites2 = sites.Where(x => x.ParentSite == parentSite).Select(s => new JstreeSiteData
            {
                attr = new JstreeSiteDataAttr
                {
                    id = "Site_" + s.SiteID.ToString(),
                    rel = "Site",
                    descr = s.Description,
                    Background = HttpUtility.UrlEncode(s.ImageURL ?? ""),
                    Profile = HttpUtility.UrlEncode((((s.Patients.Count > 0) ? s.Patients.Select(x=>x.ImageURL ?? string.Empty).FirstOrDefault() : s.ImageURL )?? string.Empty)),
					TimesViewed = s.NumberOfTimesViewed,
					TotalEncounters = SecondOpinionBus.Instance.CountDocumentsDeep(s),
					RootUrl = _SO.domainField
                },
                data = s.Name + " (" + s.SiteID + ")",
                children = GetAllRecursive(sites, s, false, onlyImages).OrderBy(zz => zz.data).ToArray()
            });

            return sites2.Concat(SecondOpinionBus.Instance.GetSitePatientsQueryAll().Where(p => p.Site == parentSite).Where(x => IsOkWithSecurity(new ObjectInfo(x), x)).Where(p => onlyImages ? (p.Documents != null && (p.Documents.Any(x => docIsImage(x)) || (p.Referrals != null && p.Referrals.Any(pr => pr.Documents.Any(prd => docIsImage(prd)))))) : true).
                    Select(p => new JstreeSiteData
                    {
                        data = p.FirstName + " " + p.LastName,
						attr = new JstreeSiteDataAttr
						{
						    id = "Patient_" + p.PatientID.ToString(),
						    rel = "Patient"
						},
                        children = p.Documents.Where(x => IsOkWithSecurity(new ObjectInfo(x), x.Patient)).Where(pd => (pd.Referral == null) && (onlyImages ? docIsImage(pd) : true)).Select(pd => new JstreeSiteData
                        {
                            data = pd.Description,
                            attr = new JstreeSiteDataAttr
                            {
                                id = "Document_" + pd.DocumentID.ToString(),
                                rel = pd.DocumentType.GUID,
                                viewer = pd.DocumentType.ViewPageName,
                                tooltip = pd.Description,
                                type = docIsImage(pd) ? "Image" : "",
                                metadata = onlyImages ? GetMetaData(pd) : null,
                                patId = onlyImages ? pd.Patient.PatientID : 0
                            }
                        }).Concat(
                            p.Referrals.Where(x => IsOkWithSecurity(new ObjectInfo(x), x.Patient)).Where(pr => onlyImages ? pr.Documents != null && pr.Documents.Any(prd => docIsImage(prd)) : true).Select(pr =>
                            new JstreeSiteData
                            {
                                data = pr.CreatedDt.ToString("g"),
                                attr = new JstreeSiteDataAttr { id = "Referral_" + pr.ReferralID.ToString(), rel = "Referral" },
                                children = pr.Documents.Where(x => IsOkWithSecurity(new ObjectInfo(x), x.Patient)).Where(rd => (rd.Referral != null) && (onlyImages ? docIsImage(rd) : true)).Select(rd => new JstreeSiteData
                                {
                                    data = rd.Description,
                                    attr = new JstreeSiteDataAttr
                                    {
                                        id = "Document_" + rd.DocumentID.ToString(),
                                        rel = rd.DocumentType.GUID,
                                        viewer = rd.DocumentType.ViewPageName,
                                        tooltip = rd.Description,
                                        type = docIsImage(rd) ? "Image" : "",
                                        metadata = onlyImages ? GetMetaData(rd) : null,
                                        patId = onlyImages ? rd.Patient.PatientID : 0
                                    }
                                }).ToArray()
                            })
                        ).ToArray()
                    })
                ).OrderBy(zz => zz.data);
        }
#endif

        #endregion
    }
}

public static class EnumerableExtensions
{
    public static IEnumerable<int> Range(int min, int max)
    {
        return Enumerable.Range(min, max - min);
    }

    public static bool HasNoChanges<T>(this IEnumerable<T> left, IEnumerable<T> right)
    {
        return left.Count() == right.Count() && left.Intersect(right).Count() == right.Count();
    }

    public static IEnumerable<IEnumerable<T>> Partition<T>(this IEnumerable<T> input, int chunkSize)
    {
        return input.Select((x, i) => new { Value = x, Index = i })
            .GroupBy(x => x.Index / chunkSize, x => x.Value);
    }


    public static IEnumerable<T> Except<T>(this IEnumerable<T> left, IEnumerable<T> right, IEqualityComparer<T> comparer)
    {

        var stateLookup = new HashSet<T>(left, comparer);
        foreach (var x in right)
        {
            if (stateLookup.Contains(x))
                stateLookup.Remove(x);
        }

        return stateLookup;


    }

    /// <summary>
    /// Returns true if the current IEnumerable contains exactly the same sequence of items in the given 'other' IEnumerable.
    /// </summary>
    /// <typeparam name="T">IEnumerable items' type.</typeparam>
    /// <param name="source">Current IEnumerable.</param>
    /// <param name="other">The IEnumberable to match.</param>
    /// <returns>True if sequence is equal. False if otherwise.</returns>
    public static bool IsSequenceEqualTo<T>(this IEnumerable<T> source, IEnumerable<T> other)
    {
        return source.SequenceEqual(other);
    }
}
