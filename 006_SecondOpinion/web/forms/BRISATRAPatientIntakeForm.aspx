<%@ Page Language="C#" Inherits="SecondOpinion.forms.BRISATRAPatientIntakeForm" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><title>BRISATRA Patient Intake Form</title></head>
<body>
  <form id="Form1" runat="server">
    <asp:ScriptManager ID="ScriptManager1" runat="server" EnablePageMethods="false" />
    <h1>BRISATRA Patient Intake Form</h1>
    <asp:Literal ID="Literal0" runat="server" />
    <asp:HiddenField ID="hfId" runat="server" />
    <asp:HiddenField ID="hfIsLocked" runat="server" />
    <asp:HiddenField ID="hfHasRightToLock" runat="server" />
    <asp:HiddenField ID="hfLockedByUsername" runat="server" />
    <asp:HiddenField ID="hfDocumentID" runat="server" />
    <asp:HiddenField ID="hfPatientID" runat="server" />
    <asp:HiddenField ID="hfReferralID" runat="server" />
    <asp:HiddenField ID="hfIsEditing" runat="server" />
    <asp:HiddenField ID="hfIsPatientUserOpening" runat="server" />
    <input type="hidden" id="hidIsEditing" runat="server" />
    <asp:HiddenField ID="hfDateFormat" runat="server" />
    <asp:HiddenField ID="hidCanCustomize" runat="server" />
    <asp:HiddenField ID="hfImageDefArray" runat="server" />
    <asp:HiddenField ID="hfJSTranslations" runat="server" />
    <div id="divLanguage" runat="server"></div>
    <div id="divTopBarEdit" runat="server">
      <asp:Literal ID="Literal306" runat="server" />
      <button type="button" id="btnEdit" runat="server">Edit</button>
    </div>
    <div id="divTopBarCancel" runat="server">
      <asp:Literal ID="Literal307" runat="server" />
      <button type="button" id="btnCancel" runat="server">Cancel</button>
    </div>
    <div id="divTopBarDraft" runat="server">
      <asp:Literal ID="Literal308" runat="server" />
      <button type="button" id="btnDraft" runat="server">Draft</button>
    </div>
    <div id="divTopBarLock" runat="server">
      <asp:Literal ID="Literal309" runat="server" />
    <span id="lblLockedBy" runat="server"></span>
      <button type="button" id="btnLock" runat="server">Lock</button>
    </div>
    <div id="divTopBarPrint" runat="server">
      <asp:Literal ID="Literal72" runat="server" />
    </div>
    <div id="divTopBarFax" runat="server">
      <asp:Literal ID="Literal310" runat="server" />
    </div>
    <span id="ddlLanguages" runat="server"></span>
    <asp:Literal ID="Literal1" runat="server" />
    <asp:Literal ID="lString198" runat="server" />
    <asp:Literal ID="Literal75" runat="server" />
    <asp:Literal ID="lString21" runat="server" />
    <asp:Literal ID="lString0" runat="server" />
    <asp:Literal ID="lString22" runat="server" />
    <asp:Literal ID="lString1" runat="server" />
    <asp:Literal ID="lString23" runat="server" />
    <asp:Literal ID="lString2" runat="server" />
    <asp:Literal ID="lString3" runat="server" />
    <asp:Literal ID="lString4" runat="server" />
    <asp:Literal ID="lString5" runat="server" />
    <input type="checkbox" id="cbUseFrench" runat="server" /><label for="cbUseFrench">Use French</label><br />
    <asp:Literal ID="Literal76" runat="server" />
    <asp:Literal ID="lString199" runat="server" />
    <asp:Literal ID="lString200" runat="server" />
    <input type="radio" id="rbWorstPainBack" name="rbWorstPain" runat="server" /><label for="rbWorstPainBack">Worst Pain Back</label><br />
    <asp:Literal ID="lString79" runat="server" />
    <input type="radio" id="rbWorstPainLeg" name="rbWorstPain" runat="server" /><label for="rbWorstPainLeg">Worst Pain Leg</label><br />
    <asp:Literal ID="lString80" runat="server" />
    <input type="radio" id="rbWorstPainEqual" name="rbWorstPain" runat="server" /><label for="rbWorstPainEqual">Worst Pain Equal</label><br />
    <asp:Literal ID="lString81" runat="server" />
    <asp:Literal ID="lString201" runat="server" />
    <input type="radio" id="rbWorstPainStopEverYes" name="rbWorstPainStopEver" runat="server" /><label for="rbWorstPainStopEverYes">Worst Pain Stop Ever Yes</label><br />
    <asp:Literal ID="lString82_1" runat="server" />
    <input type="radio" id="rbWorstPainStopEverNo" name="rbWorstPainStopEver" runat="server" /><label for="rbWorstPainStopEverNo">Worst Pain Stop Ever No</label><br />
    <asp:Literal ID="lString83_1" runat="server" />
    <asp:Literal ID="lString202" runat="server" />
    <input type="radio" id="rbBackProbStartInury" name="rbBackProbStart" runat="server" /><label for="rbBackProbStartInury">Back Prob Start Inury</label><br />
    <asp:Literal ID="lString84" runat="server" />
    <input type="radio" id="rbBackProbStartAccident" name="rbBackProbStart" runat="server" /><label for="rbBackProbStartAccident">Back Prob Start Accident</label><br />
    <asp:Literal ID="lString85" runat="server" />
    <input type="radio" id="rbBackProbStartNoSpecificCause" name="rbBackProbStart" runat="server" /><label for="rbBackProbStartNoSpecificCause">Back Prob Start No Specific Cause</label><br />
    <asp:Literal ID="lString86" runat="server" />
    <asp:Literal ID="Literal2" runat="server" />
    <input type="radio" id="rbPrevHistOfBackProbYes" name="rbPrevHistOfBackProb" runat="server" /><label for="rbPrevHistOfBackProbYes">Prev Hist Of Back Prob Yes</label><br />
    <asp:Literal ID="lString82_2" runat="server" />
    <asp:Literal ID="lString6_2" runat="server" />
    <input type="radio" id="rbPrevHistOfBackProbNo" name="rbPrevHistOfBackProb" runat="server" /><label for="rbPrevHistOfBackProbNo">Prev Hist Of Back Prob No</label><br />
    <asp:Literal ID="lString83_2" runat="server" />
    <asp:Literal ID="Literal3" runat="server" />
    <input type="radio" id="rbHadSurgeryForBackProbYes" name="rbHadSurgeryForBackProb" runat="server" /><label for="rbHadSurgeryForBackProbYes">Had Surgery For Back Prob Yes</label><br />
    <asp:Literal ID="lString82_3" runat="server" />
    <asp:Literal ID="lString6_1" runat="server" />
    <input type="radio" id="rbHadSurgeryForBackProbNo" name="rbHadSurgeryForBackProb" runat="server" /><label for="rbHadSurgeryForBackProbNo">Had Surgery For Back Prob No</label><br />
    <asp:Literal ID="lString83_3" runat="server" />
    <asp:Literal ID="Literal4" runat="server" />
    <input type="radio" id="rbHowLongCurrentEpLessThan6weeks" name="rbHowLongCurrentEp" runat="server" /><label for="rbHowLongCurrentEpLessThan6weeks">How Long Current Ep Less Than6weeks</label><br />
    <asp:Literal ID="lString87" runat="server" />
    <input type="radio" id="rbHowLongCurrentEp6to12weeks" name="rbHowLongCurrentEp" runat="server" /><label for="rbHowLongCurrentEp6to12weeks">How Long Current Ep6to12weeks</label><br />
    <asp:Literal ID="lString88" runat="server" />
    <input type="radio" id="rbHowLongCurrentEp3to6months" name="rbHowLongCurrentEp" runat="server" /><label for="rbHowLongCurrentEp3to6months">How Long Current Ep3to6months</label><br />
    <asp:Literal ID="lString89" runat="server" />
    <input type="radio" id="rbHowLongCurrentEp6to12months" name="rbHowLongCurrentEp" runat="server" /><label for="rbHowLongCurrentEp6to12months">How Long Current Ep6to12months</label><br />
    <asp:Literal ID="lString90" runat="server" />
    <input type="radio" id="rbHowLongCurrentEpGreaterThan12months" name="rbHowLongCurrentEp" runat="server" /><label for="rbHowLongCurrentEpGreaterThan12months">How Long Current Ep Greater Than12months</label><br />
    <asp:Literal ID="lString91" runat="server" />
    <input type="radio" id="rbHowLongCurrentEpNA" name="rbHowLongCurrentEp" runat="server" /><label for="rbHowLongCurrentEpNA">How Long Current Ep NA</label><br />
    <asp:Literal ID="lString92" runat="server" />
    <asp:Literal ID="Literal5" runat="server" />
    <asp:Literal ID="lString24" runat="server" />
    <input type="checkbox" id="cbCurrentlyInvolvedInLegalAction" runat="server" /><label for="cbCurrentlyInvolvedInLegalAction">Currently Involved In Legal Action</label><br />
    <asp:Literal ID="lString93" runat="server" />
    <input type="checkbox" id="cbCurrentlyInvolvedInInsuranceClaim" runat="server" /><label for="cbCurrentlyInvolvedInInsuranceClaim">Currently Involved In Insurance Claim</label><br />
    <asp:Literal ID="lString94" runat="server" />
    <input type="checkbox" id="cbCurrentlyInvolvedInWorersCompensation" runat="server" /><label for="cbCurrentlyInvolvedInWorersCompensation">Currently Involved In Worers Compensation</label><br />
    <asp:Literal ID="lString95" runat="server" />
    <input type="checkbox" id="cbCurrentlyInvolvedInNoClaim" runat="server" /><label for="cbCurrentlyInvolvedInNoClaim">Currently Involved In No Claim</label><br />
    <asp:Literal ID="lString96" runat="server" />
    <asp:Literal ID="Literal6" runat="server" />
    <asp:Literal ID="Literal70" runat="server" />
    <asp:Literal ID="Literal71" runat="server" />
    <asp:Literal ID="Literal7" runat="server" />
    <asp:Literal ID="lString25" runat="server" />
    <asp:Literal ID="Literal38" runat="server" />
    <asp:Literal ID="Literal39" runat="server" />
    <asp:Literal ID="lString26" runat="server" />
    <asp:Literal ID="Literal40" runat="server" />
    <asp:Literal ID="Literal41" runat="server" />
    <asp:Literal ID="Literal8" runat="server" />
    <asp:Literal ID="lString27" runat="server" />
    <asp:Literal ID="Literal42" runat="server" />
    <asp:Literal ID="Literal43" runat="server" />
    <asp:Literal ID="lString28" runat="server" />
    <asp:Literal ID="Literal44" runat="server" />
    <asp:Literal ID="Literal45" runat="server" />
    <asp:Literal ID="Literal9" runat="server" />
    <asp:Literal ID="Literal10" runat="server" />
    <asp:Literal ID="Literal46" runat="server" />
    <asp:Literal ID="Literal47" runat="server" />
    <asp:Literal ID="Literal48" runat="server" />
    <asp:Literal ID="Literal49" runat="server" />
    <asp:Literal ID="Literal50" runat="server" />
    <asp:Literal ID="Literal51" runat="server" />
    <asp:Literal ID="Literal11" runat="server" />
    <asp:Literal ID="Literal52" runat="server" />
    <asp:Literal ID="Literal53" runat="server" />
    <asp:Literal ID="Literal54" runat="server" />
    <asp:Literal ID="Literal55" runat="server" />
    <asp:Literal ID="Literal56" runat="server" />
    <asp:Literal ID="Literal57" runat="server" />
    <asp:Literal ID="Literal12" runat="server" />
    <asp:Literal ID="Literal58" runat="server" />
    <asp:Literal ID="Literal59" runat="server" />
    <asp:Literal ID="Literal60" runat="server" />
    <asp:Literal ID="Literal61" runat="server" />
    <asp:Literal ID="Literal62" runat="server" />
    <asp:Literal ID="Literal63" runat="server" />
    <asp:Literal ID="Literal13" runat="server" />
    <asp:Literal ID="Literal64" runat="server" />
    <asp:Literal ID="Literal65" runat="server" />
    <asp:Literal ID="Literal66" runat="server" />
    <asp:Literal ID="Literal67" runat="server" />
    <asp:Literal ID="Literal68" runat="server" />
    <asp:Literal ID="Literal69" runat="server" />
    <asp:Literal ID="Literal14" runat="server" />
    <input type="radio" id="rbPainIsImproving" name="rbPainIs" runat="server" /><label for="rbPainIsImproving">Pain Is Improving</label><br />
    <asp:Literal ID="lString97" runat="server" />
    <input type="radio" id="rbPainIsStayingTheSame" name="rbPainIs" runat="server" /><label for="rbPainIsStayingTheSame">Pain Is Staying The Same</label><br />
    <asp:Literal ID="lString98" runat="server" />
    <input type="radio" id="rbPainIsGettingWorse" name="rbPainIs" runat="server" /><label for="rbPainIsGettingWorse">Pain Is Getting Worse</label><br />
    <asp:Literal ID="lString99" runat="server" />
    <asp:Literal ID="Literal15" runat="server" />
    <asp:Literal ID="lString7" runat="server" />
    <asp:Literal ID="lString8" runat="server" />
    <asp:Literal ID="Literal16" runat="server" />
    <input type="radio" id="rbBladderChangesYes" name="rbBladderChanges" runat="server" /><label for="rbBladderChangesYes">Bladder Changes Yes</label><br />
    <asp:Literal ID="lString82_4" runat="server" />
    <asp:Literal ID="lString6_6" runat="server" />
    <input type="radio" id="rbBladderChangesNo" name="rbBladderChanges" runat="server" /><label for="rbBladderChangesNo">Bladder Changes No</label><br />
    <asp:Literal ID="lString83_4" runat="server" />
    <asp:Literal ID="Literal17" runat="server" />
    <input type="checkbox" id="cbMedicationNone" runat="server" /><label for="cbMedicationNone">Medication None</label><br />
    <asp:Literal ID="lString100" runat="server" />
    <input type="checkbox" id="cbMedicationTylenolOrOtherOTC" runat="server" /><label for="cbMedicationTylenolOrOtherOTC">Medication Tylenol Or Other OTC</label><br />
    <asp:Literal ID="lString101" runat="server" />
    <asp:Literal ID="lString9_5" runat="server" />
    <asp:Literal ID="lString10_6" runat="server" />
    <asp:Literal ID="lString11_1" runat="server" />
    <input type="checkbox" id="cbMedicationPrescriptionAntiInflammatory" runat="server" /><label for="cbMedicationPrescriptionAntiInflammatory">Medication Prescription Anti Inflammatory</label><br />
    <asp:Literal ID="lString102" runat="server" />
    <asp:Literal ID="lString9_4" runat="server" />
    <asp:Literal ID="lString10_5" runat="server" />
    <asp:Literal ID="lString11_2" runat="server" />
    <input type="checkbox" id="cbMedicationTylenol3Or4" runat="server" /><label for="cbMedicationTylenol3Or4">Medication Tylenol3 Or4</label><br />
    <asp:Literal ID="lString103" runat="server" />
    <asp:Literal ID="lString9_3" runat="server" />
    <asp:Literal ID="lString10_4" runat="server" />
    <asp:Literal ID="lString11_3" runat="server" />
    <input type="checkbox" id="cbMedicationPercocet" runat="server" /><label for="cbMedicationPercocet">Medication Percocet</label><br />
    <asp:Literal ID="lString104" runat="server" />
    <asp:Literal ID="lString9_2" runat="server" />
    <asp:Literal ID="lString10_3" runat="server" />
    <asp:Literal ID="lString11_4" runat="server" />
    <input type="checkbox" id="cbMedicationOxycontinOrMorphine" runat="server" /><label for="cbMedicationOxycontinOrMorphine">Medication Oxycontin Or Morphine</label><br />
    <asp:Literal ID="lString105" runat="server" />
    <asp:Literal ID="lString9_1" runat="server" />
    <asp:Literal ID="lString10_2" runat="server" />
    <asp:Literal ID="lString11_5" runat="server" />
    <input type="checkbox" id="cbMedicationHydromorphone" runat="server" /><label for="cbMedicationHydromorphone">Medication Hydromorphone</label><br />
    <asp:Literal ID="lString106" runat="server" />
    <asp:Literal ID="lString9_6" runat="server" />
    <asp:Literal ID="lString10_1" runat="server" />
    <asp:Literal ID="lString11_6" runat="server" />
    <input type="checkbox" id="cbMedicationOther" runat="server" /><label for="cbMedicationOther">Medication Other</label><br />
    <asp:Literal ID="lString107" runat="server" />
    <asp:Literal ID="lString12" runat="server" />
    <asp:Literal ID="Literal18" runat="server" />
    <asp:Literal ID="lString13" runat="server" />
    <asp:Literal ID="Literal19" runat="server" />
    <input type="radio" id="rbCurrentlyWorking" name="rbEmploymentStatus" runat="server" /><label for="rbCurrentlyWorking">Currently Working</label><br />
    <asp:Literal ID="lString108" runat="server" />
    <input type="radio" id="rbNotEmployed" name="rbEmploymentStatus" runat="server" /><label for="rbNotEmployed">Not Employed</label><br />
    <asp:Literal ID="lString109" runat="server" />
    <input type="radio" id="rbModifiedDuties" name="rbEmploymentStatus" runat="server" /><label for="rbModifiedDuties">Modified Duties</label><br />
    <asp:Literal ID="lString110" runat="server" />
    <input type="radio" id="rbOnDisabilityBenefits" name="rbEmploymentStatus" runat="server" /><label for="rbOnDisabilityBenefits">On Disability Benefits</label><br />
    <asp:Literal ID="lString111" runat="server" />
    <input type="radio" id="rbStudent" name="rbEmploymentStatus" runat="server" /><label for="rbStudent">Student</label><br />
    <asp:Literal ID="lString112" runat="server" />
    <input type="radio" id="rbRetired" name="rbEmploymentStatus" runat="server" /><label for="rbRetired">Retired</label><br />
    <asp:Literal ID="lString113" runat="server" />
    <asp:Literal ID="lString14" runat="server" />
    <asp:Literal ID="Literal20" runat="server" />
    <input type="radio" id="rbJobPhysicallyDemandingYes" name="rbJobPhysicallyDemanding" runat="server" /><label for="rbJobPhysicallyDemandingYes">Job Physically Demanding Yes</label><br />
    <asp:Literal ID="lString82_5" runat="server" />
    <asp:Literal ID="lString6_7" runat="server" />
    <input type="radio" id="rbJobPhysicallyDemandingNo" name="rbJobPhysicallyDemanding" runat="server" /><label for="rbJobPhysicallyDemandingNo">Job Physically Demanding No</label><br />
    <asp:Literal ID="lString83_5" runat="server" />
    <asp:Literal ID="Literal21" runat="server" />
    <input type="radio" id="rbJobMentallyDemandingYes" name="rbJobMentallyDemanding" runat="server" /><label for="rbJobMentallyDemandingYes">Job Mentally Demanding Yes</label><br />
    <asp:Literal ID="lString82_6" runat="server" />
    <asp:Literal ID="lString6_8" runat="server" />
    <input type="radio" id="rbJobMentallyDemandingNo" name="rbJobMentallyDemanding" runat="server" /><label for="rbJobMentallyDemandingNo">Job Mentally Demanding No</label><br />
    <asp:Literal ID="lString83_6" runat="server" />
    <asp:Literal ID="Literal22" runat="server" />
    <input type="radio" id="rbExerciseNeverBecauseLowBackPain" name="rbExerciseNever" runat="server" /><label for="rbExerciseNeverBecauseLowBackPain">Exercise Never Because Low Back Pain</label><br />
    <asp:Literal ID="lString114" runat="server" />
    <input type="radio" id="rbExerciseNever" name="rbExerciseNever" runat="server" /><label for="rbExerciseNever">Exercise Never</label><br />
    <asp:Literal ID="lString115" runat="server" />
    <input type="radio" id="rbExerciseOnceOrLessPerWeek" name="rbExercise" runat="server" /><label for="rbExerciseOnceOrLessPerWeek">Exercise Once Or Less Per Week</label><br />
    <asp:Literal ID="lString116" runat="server" />
    <input type="radio" id="rbExerciseTwiceOrMorePerWeek" name="rbExercise" runat="server" /><label for="rbExerciseTwiceOrMorePerWeek">Exercise Twice Or More Per Week</label><br />
    <asp:Literal ID="lString117" runat="server" />
    <asp:Literal ID="Literal23" runat="server" />
    <asp:Literal ID="lString6_9" runat="server" />
    <asp:Literal ID="Literal24" runat="server" />
    <asp:Literal ID="lString29" runat="server" />
    <asp:Literal ID="lString15" runat="server" />
    <asp:Literal ID="lString16" runat="server" />
    <asp:Literal ID="lString17" runat="server" />
    <asp:Literal ID="lString18" runat="server" />
    <asp:Literal ID="Literal25" runat="server" />
    <asp:Literal ID="lString30" runat="server" />
    <input type="radio" id="rbChiropracticHelpful" name="rbChiropractic" runat="server" /><label for="rbChiropracticHelpful">Chiropractic Helpful</label><br />
    <asp:Literal ID="lString118_1" runat="server" />
    <input type="radio" id="rbChiropracticNoBenefit" name="rbChiropractic" runat="server" /><label for="rbChiropracticNoBenefit">Chiropractic No Benefit</label><br />
    <asp:Literal ID="lString119_1" runat="server" />
    <asp:Literal ID="lString31" runat="server" />
    <input type="radio" id="rbPhysiotherapyHelpful" name="rbPhysiotherapy" runat="server" /><label for="rbPhysiotherapyHelpful">Physiotherapy Helpful</label><br />
    <asp:Literal ID="lString118_2" runat="server" />
    <input type="radio" id="rbPhysiotherapyNoBenefit" name="rbPhysiotherapy" runat="server" /><label for="rbPhysiotherapyNoBenefit">Physiotherapy No Benefit</label><br />
    <asp:Literal ID="lString119_2" runat="server" />
    <asp:Literal ID="lString32" runat="server" />
    <input type="radio" id="rbMassageHelpful" name="rbMassage" runat="server" /><label for="rbMassageHelpful">Massage Helpful</label><br />
    <asp:Literal ID="lString118_3" runat="server" />
    <input type="radio" id="rbMassageNoBenefit" name="rbMassage" runat="server" /><label for="rbMassageNoBenefit">Massage No Benefit</label><br />
    <asp:Literal ID="lString119_3" runat="server" />
    <asp:Literal ID="lString33" runat="server" />
    <input type="radio" id="rbAcupunctureHelpful" name="rbAcupuncture" runat="server" /><label for="rbAcupunctureHelpful">Acupuncture Helpful</label><br />
    <asp:Literal ID="lString118_4" runat="server" />
    <input type="radio" id="rbAcupunctureNoBenefit" name="rbAcupuncture" runat="server" /><label for="rbAcupunctureNoBenefit">Acupuncture No Benefit</label><br />
    <asp:Literal ID="lString119_4" runat="server" />
    <asp:Literal ID="lString34_2" runat="server" />
    <asp:Literal ID="lString6_10" runat="server" />
    <asp:Literal ID="Literal26" runat="server" />
    <input type="radio" id="rbHadBackProbInvestigatedYes" name="rbHadBackProbInvestigated" runat="server" /><label for="rbHadBackProbInvestigatedYes">Had Back Prob Investigated Yes</label><br />
    <asp:Literal ID="lString82_7" runat="server" />
    <asp:Literal ID="Literal27" runat="server" />
    <input type="checkbox" id="cbInvestigatedXRay" runat="server" /><label for="cbInvestigatedXRay">Investigated XRay</label><br />
    <asp:Literal ID="lString120" runat="server" />
    <asp:Literal ID="lString19_3" runat="server" />
    <input type="checkbox" id="cbInvestigatedCTScan" runat="server" /><label for="cbInvestigatedCTScan">Investigated CTScan</label><br />
    <asp:Literal ID="lString121" runat="server" />
    <asp:Literal ID="lString19_2" runat="server" />
    <input type="checkbox" id="cbInvestigatedMRI" runat="server" /><label for="cbInvestigatedMRI">Investigated MRI</label><br />
    <asp:Literal ID="lString122" runat="server" />
    <asp:Literal ID="lString19_5" runat="server" />
    <input type="checkbox" id="cbInvestigatedBoneScan" runat="server" /><label for="cbInvestigatedBoneScan">Investigated Bone Scan</label><br />
    <asp:Literal ID="lString123" runat="server" />
    <asp:Literal ID="lString19_1" runat="server" />
    <input type="checkbox" id="cbInvestigatedEMGNerveConduction" runat="server" /><label for="cbInvestigatedEMGNerveConduction">Investigated EMGNerve Conduction</label><br />
    <asp:Literal ID="lString124" runat="server" />
    <asp:Literal ID="lString19_4" runat="server" />
    <input type="radio" id="rbHadBackProbInvestigatedNo" name="rbHadBackProbInvestigated" runat="server" /><label for="rbHadBackProbInvestigatedNo">Had Back Prob Investigated No</label><br />
    <asp:Literal ID="lString83_7" runat="server" />
    <asp:Literal ID="Literal28" runat="server" />
    <asp:Literal ID="Literal29" runat="server" />
    <asp:Literal ID="lString35" runat="server" />
    <input type="radio" id="rbHighCholesterolYes" name="rbHighCholesterol" runat="server" /><label for="rbHighCholesterolYes">High Cholesterol Yes</label><br />
    <asp:Literal ID="lString82_8" runat="server" />
    <asp:Literal ID="lString36_1" runat="server" />
    <input type="radio" id="rbHighColesterolLimitFunctionYes" name="rbHighColesterolLimitFunction" runat="server" /><label for="rbHighColesterolLimitFunctionYes">High Colesterol Limit Function Yes</label><br />
    <asp:Literal ID="lString82_9" runat="server" />
    <input type="radio" id="rbHighColesterolLimitFunctionNo" name="rbHighColesterolLimitFunction" runat="server" /><label for="rbHighColesterolLimitFunctionNo">High Colesterol Limit Function No</label><br />
    <asp:Literal ID="lString83_8" runat="server" />
    <input type="radio" id="rbHighCholesterolNo" name="rbHighCholesterol" runat="server" /><label for="rbHighCholesterolNo">High Cholesterol No</label><br />
    <asp:Literal ID="lString83_9" runat="server" />
    <asp:Literal ID="lString37" runat="server" />
    <input type="radio" id="rbHighBloodPressureYes" name="rbHighBloodPressure" runat="server" /><label for="rbHighBloodPressureYes">High Blood Pressure Yes</label><br />
    <asp:Literal ID="lString82_10" runat="server" />
    <asp:Literal ID="lString36_2" runat="server" />
    <input type="radio" id="rbHighBloodPressureLimitFunctionYes" name="rbHighBloodPressureLimitFunction" runat="server" /><label for="rbHighBloodPressureLimitFunctionYes">High Blood Pressure Limit Function Yes</label><br />
    <asp:Literal ID="lString82_11" runat="server" />
    <input type="radio" id="rbHighBloodPressureLimitFunctionNo" name="rbHighBloodPressureLimitFunction" runat="server" /><label for="rbHighBloodPressureLimitFunctionNo">High Blood Pressure Limit Function No</label><br />
    <asp:Literal ID="lString83_10" runat="server" />
    <input type="radio" id="rbHighBloodPressureNo" name="rbHighBloodPressure" runat="server" /><label for="rbHighBloodPressureNo">High Blood Pressure No</label><br />
    <asp:Literal ID="lString83_11" runat="server" />
    <asp:Literal ID="lString38" runat="server" />
    <input type="radio" id="rbStrokeYes" name="rbStroke" runat="server" /><label for="rbStrokeYes">Stroke Yes</label><br />
    <asp:Literal ID="lString82_12" runat="server" />
    <asp:Literal ID="lString36_3" runat="server" />
    <input type="radio" id="rbStrokeLimitFunctionYes" name="rbStrokeLimitFunction" runat="server" /><label for="rbStrokeLimitFunctionYes">Stroke Limit Function Yes</label><br />
    <asp:Literal ID="lString82_13" runat="server" />
    <input type="radio" id="rbStrokeLimitFunctionNo" name="rbStrokeLimitFunction" runat="server" /><label for="rbStrokeLimitFunctionNo">Stroke Limit Function No</label><br />
    <asp:Literal ID="lString83_12" runat="server" />
    <input type="radio" id="rbStrokeNo" name="rbStroke" runat="server" /><label for="rbStrokeNo">Stroke No</label><br />
    <asp:Literal ID="lString83_13" runat="server" />
    <asp:Literal ID="lString39" runat="server" />
    <input type="radio" id="rbCoranaryArteryDiseaseYes" name="rbCoranaryArteryDisease" runat="server" /><label for="rbCoranaryArteryDiseaseYes">Coranary Artery Disease Yes</label><br />
    <asp:Literal ID="lString82_14" runat="server" />
    <asp:Literal ID="lString36_4" runat="server" />
    <input type="radio" id="rbCoranaryArteryDiseaseLimitFunctionYes" name="rbCoranaryArteryDiseaseLimitFunction" runat="server" /><label for="rbCoranaryArteryDiseaseLimitFunctionYes">Coranary Artery Disease Limit Function Yes</label><br />
    <asp:Literal ID="lString82_15" runat="server" />
    <input type="radio" id="rbCoranaryArteryDiseaseLimitFunctionNo" name="rbCoranaryArteryDiseaseLimitFunction" runat="server" /><label for="rbCoranaryArteryDiseaseLimitFunctionNo">Coranary Artery Disease Limit Function No</label><br />
    <asp:Literal ID="lString83_14" runat="server" />
    <input type="radio" id="rbCoranaryArteryDiseaseNo" name="rbCoranaryArteryDisease" runat="server" /><label for="rbCoranaryArteryDiseaseNo">Coranary Artery Disease No</label><br />
    <asp:Literal ID="lString83_15" runat="server" />
    <asp:Literal ID="lString40" runat="server" />
    <input type="radio" id="rbChronicObstructivePulmonaryDiseaseYes" name="rbChronicObstructivePulmonaryDisease" runat="server" /><label for="rbChronicObstructivePulmonaryDiseaseYes">Chronic Obstructive Pulmonary Disease Yes</label><br />
    <asp:Literal ID="lString82_16" runat="server" />
    <asp:Literal ID="lString36_5" runat="server" />
    <input type="radio" id="rbChronicObstructivePulmonaryDiseaseLimitFunctionYes" name="rbChronicObstructivePulmonaryDiseaseLimitFunction" runat="server" /><label for="rbChronicObstructivePulmonaryDiseaseLimitFunctionYes">Chronic Obstructive Pulmonary Disease Limit Function Yes</label><br />
    <asp:Literal ID="lString82_17" runat="server" />
    <input type="radio" id="rbChronicObstructivePulmonaryDiseaseLimitFunctionNo" name="rbChronicObstructivePulmonaryDiseaseLimitFunction" runat="server" /><label for="rbChronicObstructivePulmonaryDiseaseLimitFunctionNo">Chronic Obstructive Pulmonary Disease Limit Function No</label><br />
    <asp:Literal ID="lString83_16" runat="server" />
    <input type="radio" id="rbChronicObstructivePulmonaryDiseaseNo" name="rbChronicObstructivePulmonaryDisease" runat="server" /><label for="rbChronicObstructivePulmonaryDiseaseNo">Chronic Obstructive Pulmonary Disease No</label><br />
    <asp:Literal ID="lString83_17" runat="server" />
    <asp:Literal ID="lString41" runat="server" />
    <input type="radio" id="rbPeripheralVascularDiseaseYes" name="rbPeripheralVascularDisease" runat="server" /><label for="rbPeripheralVascularDiseaseYes">Peripheral Vascular Disease Yes</label><br />
    <asp:Literal ID="lString82_18" runat="server" />
    <asp:Literal ID="lString36_6" runat="server" />
    <input type="radio" id="rbPeripheralVascularDiseaseLimitFunctionYes" name="rbPeripheralVascularDiseaseLimitFunction" runat="server" /><label for="rbPeripheralVascularDiseaseLimitFunctionYes">Peripheral Vascular Disease Limit Function Yes</label><br />
    <asp:Literal ID="lString82_19" runat="server" />
    <input type="radio" id="rbPeripheralVascularDiseaseLimitFunctionNo" name="rbPeripheralVascularDiseaseLimitFunction" runat="server" /><label for="rbPeripheralVascularDiseaseLimitFunctionNo">Peripheral Vascular Disease Limit Function No</label><br />
    <asp:Literal ID="lString83_18" runat="server" />
    <input type="radio" id="rbPeripheralVascularDiseaseNo" name="rbPeripheralVascularDisease" runat="server" /><label for="rbPeripheralVascularDiseaseNo">Peripheral Vascular Disease No</label><br />
    <asp:Literal ID="lString83_19" runat="server" />
    <asp:Literal ID="lString42" runat="server" />
    <input type="radio" id="rbDiabetesYes" name="rbDiabetes" runat="server" /><label for="rbDiabetesYes">Diabetes Yes</label><br />
    <asp:Literal ID="lString82_20" runat="server" />
    <asp:Literal ID="lString36_7" runat="server" />
    <input type="radio" id="rbDiabetesLimitFunctionYes" name="rbDiabetesLimitFunction" runat="server" /><label for="rbDiabetesLimitFunctionYes">Diabetes Limit Function Yes</label><br />
    <asp:Literal ID="lString82_21" runat="server" />
    <input type="radio" id="rbDiabetesLimitFunctionNo" name="rbDiabetesLimitFunction" runat="server" /><label for="rbDiabetesLimitFunctionNo">Diabetes Limit Function No</label><br />
    <asp:Literal ID="lString83_20" runat="server" />
    <input type="radio" id="rbDiabetesNo" name="rbDiabetes" runat="server" /><label for="rbDiabetesNo">Diabetes No</label><br />
    <asp:Literal ID="lString83_21" runat="server" />
    <asp:Literal ID="lString43" runat="server" />
    <input type="radio" id="rbKidneyDiseaseYes" name="rbKidneyDisease" runat="server" /><label for="rbKidneyDiseaseYes">Kidney Disease Yes</label><br />
    <asp:Literal ID="lString82_22" runat="server" />
    <asp:Literal ID="lString36_8" runat="server" />
    <input type="radio" id="rbKidneyDiseaseLimitFunctionYes" name="rbKidneyDiseaseLimitFunction" runat="server" /><label for="rbKidneyDiseaseLimitFunctionYes">Kidney Disease Limit Function Yes</label><br />
    <asp:Literal ID="lString82_23" runat="server" />
    <input type="radio" id="rbKidneyDiseaseLimitFunctionNo" name="rbKidneyDiseaseLimitFunction" runat="server" /><label for="rbKidneyDiseaseLimitFunctionNo">Kidney Disease Limit Function No</label><br />
    <asp:Literal ID="lString83_22" runat="server" />
    <input type="radio" id="rbKidneyDiseaseNo" name="rbKidneyDisease" runat="server" /><label for="rbKidneyDiseaseNo">Kidney Disease No</label><br />
    <asp:Literal ID="lString83_23" runat="server" />
    <asp:Literal ID="lString44" runat="server" />
    <input type="radio" id="rbLiverDiseaseYes" name="rbLiverDisease" runat="server" /><label for="rbLiverDiseaseYes">Liver Disease Yes</label><br />
    <asp:Literal ID="lString82_24" runat="server" />
    <asp:Literal ID="lString36_9" runat="server" />
    <input type="radio" id="rbLiverDiseaseLimitFunctionYes" name="rbLiverDiseaseLimitFunction" runat="server" /><label for="rbLiverDiseaseLimitFunctionYes">Liver Disease Limit Function Yes</label><br />
    <asp:Literal ID="lString82_25" runat="server" />
    <input type="radio" id="rbLiverDiseaseLimitFunctionNo" name="rbLiverDiseaseLimitFunction" runat="server" /><label for="rbLiverDiseaseLimitFunctionNo">Liver Disease Limit Function No</label><br />
    <asp:Literal ID="lString83_24" runat="server" />
    <input type="radio" id="rbLiverDiseaseNo" name="rbLiverDisease" runat="server" /><label for="rbLiverDiseaseNo">Liver Disease No</label><br />
    <asp:Literal ID="lString83_25" runat="server" />
    <asp:Literal ID="lString45" runat="server" />
    <input type="radio" id="rbUlverOrStocmachDiseaseYes" name="rbUlverOrStocmachDisease" runat="server" /><label for="rbUlverOrStocmachDiseaseYes">Ulver Or Stocmach Disease Yes</label><br />
    <asp:Literal ID="lString82_26" runat="server" />
    <asp:Literal ID="lString36_10" runat="server" />
    <input type="radio" id="rbUlverOrStocmachDiseaseLimitFunctionYes" name="rbUlverOrStocmachDiseaseLimitFunction" runat="server" /><label for="rbUlverOrStocmachDiseaseLimitFunctionYes">Ulver Or Stocmach Disease Limit Function Yes</label><br />
    <asp:Literal ID="lString82_27" runat="server" />
    <input type="radio" id="rbUlverOrStocmachDiseaseLimitFunctionNo" name="rbUlverOrStocmachDiseaseLimitFunction" runat="server" /><label for="rbUlverOrStocmachDiseaseLimitFunctionNo">Ulver Or Stocmach Disease Limit Function No</label><br />
    <asp:Literal ID="lString83_26" runat="server" />
    <input type="radio" id="rbUlverOrStocmachDiseaseNo" name="rbUlverOrStocmachDisease" runat="server" /><label for="rbUlverOrStocmachDiseaseNo">Ulver Or Stocmach Disease No</label><br />
    <asp:Literal ID="lString83_27" runat="server" />
    <asp:Literal ID="lString46" runat="server" />
    <input type="radio" id="rbAnaemiaOrOtherBloodDiseaseYes" name="rbAnaemiaOrOtherBloodDisease" runat="server" /><label for="rbAnaemiaOrOtherBloodDiseaseYes">Anaemia Or Other Blood Disease Yes</label><br />
    <asp:Literal ID="lString82_28" runat="server" />
    <asp:Literal ID="lString36_11" runat="server" />
    <input type="radio" id="rbAnaemiaOrOtherBloodDiseaseLimitFunctionYes" name="rbAnaemiaOrOtherBloodDiseaseLimitFunction" runat="server" /><label for="rbAnaemiaOrOtherBloodDiseaseLimitFunctionYes">Anaemia Or Other Blood Disease Limit Function Yes</label><br />
    <asp:Literal ID="lString82_29" runat="server" />
    <input type="radio" id="rbAnaemiaOrOtherBloodDiseaseLimitFunctionNo" name="rbAnaemiaOrOtherBloodDiseaseLimitFunction" runat="server" /><label for="rbAnaemiaOrOtherBloodDiseaseLimitFunctionNo">Anaemia Or Other Blood Disease Limit Function No</label><br />
    <asp:Literal ID="lString83_28" runat="server" />
    <input type="radio" id="rbAnaemiaOrOtherBloodDiseaseNo" name="rbAnaemiaOrOtherBloodDisease" runat="server" /><label for="rbAnaemiaOrOtherBloodDiseaseNo">Anaemia Or Other Blood Disease No</label><br />
    <asp:Literal ID="lString83_29" runat="server" />
    <asp:Literal ID="lString47" runat="server" />
    <input type="radio" id="rbCancerYes" name="rbCancer" runat="server" /><label for="rbCancerYes">Cancer Yes</label><br />
    <asp:Literal ID="lString82_30" runat="server" />
    <asp:Literal ID="lString36_12" runat="server" />
    <input type="radio" id="rbCancerLimitFunctionYes" name="rbCancerLimitFunction" runat="server" /><label for="rbCancerLimitFunctionYes">Cancer Limit Function Yes</label><br />
    <asp:Literal ID="lString82_31" runat="server" />
    <input type="radio" id="rbCancerLimitFunctionNo" name="rbCancerLimitFunction" runat="server" /><label for="rbCancerLimitFunctionNo">Cancer Limit Function No</label><br />
    <asp:Literal ID="lString83_30" runat="server" />
    <input type="radio" id="rbCancerNo" name="rbCancer" runat="server" /><label for="rbCancerNo">Cancer No</label><br />
    <asp:Literal ID="lString83_31" runat="server" />
    <asp:Literal ID="lString48" runat="server" />
    <input type="radio" id="rbDepressionYes" name="rbDepression" runat="server" /><label for="rbDepressionYes">Depression Yes</label><br />
    <asp:Literal ID="lString82_32" runat="server" />
    <asp:Literal ID="lString36_13" runat="server" />
    <input type="radio" id="rbDepressionLimitFunctionYes" name="rbDepressionLimitFunction" runat="server" /><label for="rbDepressionLimitFunctionYes">Depression Limit Function Yes</label><br />
    <asp:Literal ID="lString82_33" runat="server" />
    <input type="radio" id="rbDepressionLimitFunctionNo" name="rbDepressionLimitFunction" runat="server" /><label for="rbDepressionLimitFunctionNo">Depression Limit Function No</label><br />
    <asp:Literal ID="lString83_32" runat="server" />
    <input type="radio" id="rbDepressionNo" name="rbDepression" runat="server" /><label for="rbDepressionNo">Depression No</label><br />
    <asp:Literal ID="lString83_33" runat="server" />
    <asp:Literal ID="lString49" runat="server" />
    <input type="radio" id="rbAnxietyBipoOCDOrPanicDisorderYes" name="rbAnxietyBipoOCDOrPanicDisorder" runat="server" /><label for="rbAnxietyBipoOCDOrPanicDisorderYes">Anxiety Bipo OCDOr Panic Disorder Yes</label><br />
    <asp:Literal ID="lString82_34" runat="server" />
    <asp:Literal ID="lString36_14" runat="server" />
    <input type="radio" id="rbAnxietyBipoOCDOrPanicDisorderLimitFunctionYes" name="rbAnxietyBipoOCDOrPanicDisorderLimitFunction" runat="server" /><label for="rbAnxietyBipoOCDOrPanicDisorderLimitFunctionYes">Anxiety Bipo OCDOr Panic Disorder Limit Function Yes</label><br />
    <asp:Literal ID="lString82_35" runat="server" />
    <input type="radio" id="rbAnxietyBipoOCDOrPanicDisorderLimitFunctionNo" name="rbAnxietyBipoOCDOrPanicDisorderLimitFunction" runat="server" /><label for="rbAnxietyBipoOCDOrPanicDisorderLimitFunctionNo">Anxiety Bipo OCDOr Panic Disorder Limit Function No</label><br />
    <asp:Literal ID="lString83_34" runat="server" />
    <input type="radio" id="rbAnxietyBipoOCDOrPanicDisorderNo" name="rbAnxietyBipoOCDOrPanicDisorder" runat="server" /><label for="rbAnxietyBipoOCDOrPanicDisorderNo">Anxiety Bipo OCDOr Panic Disorder No</label><br />
    <asp:Literal ID="lString83_35" runat="server" />
    <asp:Literal ID="lString50" runat="server" />
    <input type="radio" id="rbOsteoarthritisYes" name="rbOsteoarthritis" runat="server" /><label for="rbOsteoarthritisYes">Osteoarthritis Yes</label><br />
    <asp:Literal ID="lString82_36" runat="server" />
    <asp:Literal ID="lString36_15" runat="server" />
    <input type="radio" id="rbOsteoarthritisLimitFunctionYes" name="rbOsteoarthritisLimitFunction" runat="server" /><label for="rbOsteoarthritisLimitFunctionYes">Osteoarthritis Limit Function Yes</label><br />
    <asp:Literal ID="lString82_37" runat="server" />
    <input type="radio" id="rbOsteoarthritisLimitFunctionNo" name="rbOsteoarthritisLimitFunction" runat="server" /><label for="rbOsteoarthritisLimitFunctionNo">Osteoarthritis Limit Function No</label><br />
    <asp:Literal ID="lString83_36" runat="server" />
    <input type="radio" id="rbOsteoarthritisNo" name="rbOsteoarthritis" runat="server" /><label for="rbOsteoarthritisNo">Osteoarthritis No</label><br />
    <asp:Literal ID="lString83_37" runat="server" />
    <asp:Literal ID="lString51" runat="server" />
    <input type="radio" id="rbRheumatoidArthritisYes" name="rbRheumatoidArthritis" runat="server" /><label for="rbRheumatoidArthritisYes">Rheumatoid Arthritis Yes</label><br />
    <asp:Literal ID="lString82_38" runat="server" />
    <asp:Literal ID="lString36_16" runat="server" />
    <input type="radio" id="rbRheumatoidArthritisLimitFunctionYes" name="rbRheumatoidArthritisLimitFunction" runat="server" /><label for="rbRheumatoidArthritisLimitFunctionYes">Rheumatoid Arthritis Limit Function Yes</label><br />
    <asp:Literal ID="lString82_39" runat="server" />
    <input type="radio" id="rbRheumatoidArthritisLimitFunctionNo" name="rbRheumatoidArthritisLimitFunction" runat="server" /><label for="rbRheumatoidArthritisLimitFunctionNo">Rheumatoid Arthritis Limit Function No</label><br />
    <asp:Literal ID="lString83_38" runat="server" />
    <input type="radio" id="rbRheumatoidArthritisNo" name="rbRheumatoidArthritis" runat="server" /><label for="rbRheumatoidArthritisNo">Rheumatoid Arthritis No</label><br />
    <asp:Literal ID="lString83_39" runat="server" />
    <asp:Literal ID="lString52" runat="server" />
    <input type="radio" id="rbInflammatoryBowelDiseaseYes" name="rbInflammatoryBowelDisease" runat="server" /><label for="rbInflammatoryBowelDiseaseYes">Inflammatory Bowel Disease Yes</label><br />
    <asp:Literal ID="lString82_40" runat="server" />
    <asp:Literal ID="lString36_17" runat="server" />
    <input type="radio" id="rbInflammatoryBowelDiseaseLimitFunctionYes" name="rbInflammatoryBowelDiseaseLimitFunction" runat="server" /><label for="rbInflammatoryBowelDiseaseLimitFunctionYes">Inflammatory Bowel Disease Limit Function Yes</label><br />
    <asp:Literal ID="lString82_41" runat="server" />
    <input type="radio" id="rbInflammatoryBowelDiseaseLimitFunctionNo" name="rbInflammatoryBowelDiseaseLimitFunction" runat="server" /><label for="rbInflammatoryBowelDiseaseLimitFunctionNo">Inflammatory Bowel Disease Limit Function No</label><br />
    <asp:Literal ID="lString83_40" runat="server" />
    <input type="radio" id="rbInflammatoryBowelDiseaseNo" name="rbInflammatoryBowelDisease" runat="server" /><label for="rbInflammatoryBowelDiseaseNo">Inflammatory Bowel Disease No</label><br />
    <asp:Literal ID="lString83_41" runat="server" />
    <asp:Literal ID="lString53" runat="server" />
    <input type="radio" id="rbPsoriasisYes" name="rbPsoriasis" runat="server" /><label for="rbPsoriasisYes">Psoriasis Yes</label><br />
    <asp:Literal ID="lString82_42" runat="server" />
    <asp:Literal ID="lString36_18" runat="server" />
    <input type="radio" id="rbPsoriasisLimitFunctionYes" name="rbPsoriasisLimitFunction" runat="server" /><label for="rbPsoriasisLimitFunctionYes">Psoriasis Limit Function Yes</label><br />
    <asp:Literal ID="lString82_43" runat="server" />
    <input type="radio" id="rbPsoriasisLimitFunctionNo" name="rbPsoriasisLimitFunction" runat="server" /><label for="rbPsoriasisLimitFunctionNo">Psoriasis Limit Function No</label><br />
    <asp:Literal ID="lString83_42" runat="server" />
    <input type="radio" id="rbPsoriasisNo" name="rbPsoriasis" runat="server" /><label for="rbPsoriasisNo">Psoriasis No</label><br />
    <asp:Literal ID="lString83_43" runat="server" />
    <asp:Literal ID="lString34_1" runat="server" />
    <asp:Literal ID="lString6_11" runat="server" />
    <asp:Literal ID="Literal30" runat="server" />
    <asp:Literal ID="lString6_12" runat="server" />
    <asp:Literal ID="Literal31" runat="server" />
    <asp:Literal ID="lString6_4" runat="server" />
    <asp:Literal ID="Literal32" runat="server" />
    <input type="radio" id="rbAllergiesYes" name="rbAllergies" runat="server" /><label for="rbAllergiesYes">Allergies Yes</label><br />
    <asp:Literal ID="lString82_44" runat="server" />
    <asp:Literal ID="lString6_3" runat="server" />
    <input type="radio" id="rbAllergiesNo" name="rbAllergies" runat="server" /><label for="rbAllergiesNo">Allergies No</label><br />
    <asp:Literal ID="lString83_44" runat="server" />
    <asp:Literal ID="Literal33" runat="server" />
    <input type="radio" id="rbSmokeYes" name="rbSmoke" runat="server" /><label for="rbSmokeYes">Smoke Yes</label><br />
    <asp:Literal ID="lString82" runat="server" />
    <asp:Literal ID="lString20" runat="server" />
    <input type="radio" id="rbSmokeNo" name="rbSmoke" runat="server" /><label for="rbSmokeNo">Smoke No</label><br />
    <asp:Literal ID="lString83_45" runat="server" />
    <asp:Literal ID="Literal34" runat="server" />
    <asp:Literal ID="lString54" runat="server" />
    <input type="radio" id="rbResultsExpectedReliefNotLikely" name="rbResultsExpectedRelief" runat="server" /><label for="rbResultsExpectedReliefNotLikely">Results Expected Relief Not Likely</label><br />
    <asp:Literal ID="lString125_1" runat="server" />
    <input type="radio" id="rbResultsExpectedReliefSlightlyLikely" name="rbResultsExpectedRelief" runat="server" /><label for="rbResultsExpectedReliefSlightlyLikely">Results Expected Relief Slightly Likely</label><br />
    <asp:Literal ID="lString126_1" runat="server" />
    <input type="radio" id="rbResultsExpectedReliefSomewhatLikely" name="rbResultsExpectedRelief" runat="server" /><label for="rbResultsExpectedReliefSomewhatLikely">Results Expected Relief Somewhat Likely</label><br />
    <asp:Literal ID="lString127_1" runat="server" />
    <input type="radio" id="rbResultsExpectedReliefVeryLikely" name="rbResultsExpectedRelief" runat="server" /><label for="rbResultsExpectedReliefVeryLikely">Results Expected Relief Very Likely</label><br />
    <asp:Literal ID="lString128_1" runat="server" />
    <input type="radio" id="rbResultsExpectedReliefExtremelyLikely" name="rbResultsExpectedRelief" runat="server" /><label for="rbResultsExpectedReliefExtremelyLikely">Results Expected Relief Extremely Likely</label><br />
    <asp:Literal ID="lString129_1" runat="server" />
    <input type="radio" id="rbResultsExpectedReliefNA" name="rbResultsExpectedRelief" runat="server" /><label for="rbResultsExpectedReliefNA">Results Expected Relief NA</label><br />
    <asp:Literal ID="lString130_2" runat="server" />
    <asp:Literal ID="lString55" runat="server" />
    <input type="radio" id="rbResultsExpectedHouseOrYardActivitiesNotLikely" name="rbResultsExpectedHouseOrYardActivities" runat="server" /><label for="rbResultsExpectedHouseOrYardActivitiesNotLikely">Results Expected House Or Yard Activities Not Likely</label><br />
    <asp:Literal ID="lString125_2" runat="server" />
    <input type="radio" id="rbResultsExpectedHouseOrYardActivitiesSlightlyLikely" name="rbResultsExpectedHouseOrYardActivities" runat="server" /><label for="rbResultsExpectedHouseOrYardActivitiesSlightlyLikely">Results Expected House Or Yard Activities Slightly Likely</label><br />
    <asp:Literal ID="lString126_2" runat="server" />
    <input type="radio" id="rbResultsExpectedHouseOrYardActivitiesSomewhatLikely" name="rbResultsExpectedHouseOrYardActivities" runat="server" /><label for="rbResultsExpectedHouseOrYardActivitiesSomewhatLikely">Results Expected House Or Yard Activities Somewhat Likely</label><br />
    <asp:Literal ID="lString127_2" runat="server" />
    <input type="radio" id="rbResultsExpectedHouseOrYardActivitiesVeryLikely" name="rbResultsExpectedHouseOrYardActivities" runat="server" /><label for="rbResultsExpectedHouseOrYardActivitiesVeryLikely">Results Expected House Or Yard Activities Very Likely</label><br />
    <asp:Literal ID="lString128_2" runat="server" />
    <input type="radio" id="rbResultsExpectedHouseOrYardActivitiesExtremelyLikely" name="rbResultsExpectedHouseOrYardActivities" runat="server" /><label for="rbResultsExpectedHouseOrYardActivitiesExtremelyLikely">Results Expected House Or Yard Activities Extremely Likely</label><br />
    <asp:Literal ID="lString129_2" runat="server" />
    <input type="radio" id="rbResultsExpectedHouseOrYardActivitiesNA" name="rbResultsExpectedHouseOrYardActivities" runat="server" /><label for="rbResultsExpectedHouseOrYardActivitiesNA">Results Expected House Or Yard Activities NA</label><br />
    <asp:Literal ID="lString130_3" runat="server" />
    <asp:Literal ID="lString56" runat="server" />
    <input type="radio" id="rbResultsExpectedSleepComfyNotLikely" name="rbResultsExpectedSleepComfy" runat="server" /><label for="rbResultsExpectedSleepComfyNotLikely">Results Expected Sleep Comfy Not Likely</label><br />
    <asp:Literal ID="lString125_3" runat="server" />
    <input type="radio" id="rbResultsExpectedSleepComfySlightlyLikely" name="rbResultsExpectedSleepComfy" runat="server" /><label for="rbResultsExpectedSleepComfySlightlyLikely">Results Expected Sleep Comfy Slightly Likely</label><br />
    <asp:Literal ID="lString126_3" runat="server" />
    <input type="radio" id="rbResultsExpectedSleepComfySomewhatLikely" name="rbResultsExpectedSleepComfy" runat="server" /><label for="rbResultsExpectedSleepComfySomewhatLikely">Results Expected Sleep Comfy Somewhat Likely</label><br />
    <asp:Literal ID="lString127_3" runat="server" />
    <input type="radio" id="rbResultsExpectedSleepComfyVeryLikely" name="rbResultsExpectedSleepComfy" runat="server" /><label for="rbResultsExpectedSleepComfyVeryLikely">Results Expected Sleep Comfy Very Likely</label><br />
    <asp:Literal ID="lString128_3" runat="server" />
    <input type="radio" id="rbResultsExpectedSleepComfyExtremelyLikely" name="rbResultsExpectedSleepComfy" runat="server" /><label for="rbResultsExpectedSleepComfyExtremelyLikely">Results Expected Sleep Comfy Extremely Likely</label><br />
    <asp:Literal ID="lString129_3" runat="server" />
    <input type="radio" id="rbResultsExpectedSleepComfyNA" name="rbResultsExpectedSleepComfy" runat="server" /><label for="rbResultsExpectedSleepComfyNA">Results Expected Sleep Comfy NA</label><br />
    <asp:Literal ID="lString130_4" runat="server" />
    <asp:Literal ID="lString57" runat="server" />
    <input type="radio" id="rbResultsExpectedUsualJobNotLikely" name="rbResultsExpectedUsualJob" runat="server" /><label for="rbResultsExpectedUsualJobNotLikely">Results Expected Usual Job Not Likely</label><br />
    <asp:Literal ID="lString125_4" runat="server" />
    <input type="radio" id="rbResultsExpectedUsualJobSlightlyLikely" name="rbResultsExpectedUsualJob" runat="server" /><label for="rbResultsExpectedUsualJobSlightlyLikely">Results Expected Usual Job Slightly Likely</label><br />
    <asp:Literal ID="lString126_4" runat="server" />
    <input type="radio" id="rbResultsExpectedUsualJobSomewhatLikely" name="rbResultsExpectedUsualJob" runat="server" /><label for="rbResultsExpectedUsualJobSomewhatLikely">Results Expected Usual Job Somewhat Likely</label><br />
    <asp:Literal ID="lString127_4" runat="server" />
    <input type="radio" id="rbResultsExpectedUsualJobVeryLikely" name="rbResultsExpectedUsualJob" runat="server" /><label for="rbResultsExpectedUsualJobVeryLikely">Results Expected Usual Job Very Likely</label><br />
    <asp:Literal ID="lString128_4" runat="server" />
    <input type="radio" id="rbResultsExpectedUsualJobExtremelyLikely" name="rbResultsExpectedUsualJob" runat="server" /><label for="rbResultsExpectedUsualJobExtremelyLikely">Results Expected Usual Job Extremely Likely</label><br />
    <asp:Literal ID="lString129_4" runat="server" />
    <input type="radio" id="rbResultsExpectedUsualJobNA" name="rbResultsExpectedUsualJob" runat="server" /><label for="rbResultsExpectedUsualJobNA">Results Expected Usual Job NA</label><br />
    <asp:Literal ID="lString130_5" runat="server" />
    <asp:Literal ID="lString58" runat="server" />
    <input type="radio" id="rbResultsExpectedExerciseNotLikely" name="rbResultsExpectedExercise" runat="server" /><label for="rbResultsExpectedExerciseNotLikely">Results Expected Exercise Not Likely</label><br />
    <asp:Literal ID="lString125_5" runat="server" />
    <input type="radio" id="rbResultsExpectedExerciseSlightlyLikely" name="rbResultsExpectedExercise" runat="server" /><label for="rbResultsExpectedExerciseSlightlyLikely">Results Expected Exercise Slightly Likely</label><br />
    <asp:Literal ID="lString126_5" runat="server" />
    <input type="radio" id="rbResultsExpectedExerciseSomewhatLikely" name="rbResultsExpectedExercise" runat="server" /><label for="rbResultsExpectedExerciseSomewhatLikely">Results Expected Exercise Somewhat Likely</label><br />
    <asp:Literal ID="lString127_5" runat="server" />
    <input type="radio" id="rbResultsExpectedExerciseVeryLikely" name="rbResultsExpectedExercise" runat="server" /><label for="rbResultsExpectedExerciseVeryLikely">Results Expected Exercise Very Likely</label><br />
    <asp:Literal ID="lString128_5" runat="server" />
    <input type="radio" id="rbResultsExpectedExerciseExtremelyLikely" name="rbResultsExpectedExercise" runat="server" /><label for="rbResultsExpectedExerciseExtremelyLikely">Results Expected Exercise Extremely Likely</label><br />
    <asp:Literal ID="lString129_5" runat="server" />
    <input type="radio" id="rbResultsExpectedExerciseNA" name="rbResultsExpectedExercise" runat="server" /><label for="rbResultsExpectedExerciseNA">Results Expected Exercise NA</label><br />
    <asp:Literal ID="lString130_6" runat="server" />
    <asp:Literal ID="lString59" runat="server" />
    <input type="radio" id="rbResultsExpectedPreventDisabilityNotLikely" name="rbResultsExpectedPreventDisability" runat="server" /><label for="rbResultsExpectedPreventDisabilityNotLikely">Results Expected Prevent Disability Not Likely</label><br />
    <asp:Literal ID="lString125_6" runat="server" />
    <input type="radio" id="rbResultsExpectedPreventDisabilitySlightlyLikely" name="rbResultsExpectedPreventDisability" runat="server" /><label for="rbResultsExpectedPreventDisabilitySlightlyLikely">Results Expected Prevent Disability Slightly Likely</label><br />
    <asp:Literal ID="lString126_6" runat="server" />
    <input type="radio" id="rbResultsExpectedPreventDisabilitySomewhatLikely" name="rbResultsExpectedPreventDisability" runat="server" /><label for="rbResultsExpectedPreventDisabilitySomewhatLikely">Results Expected Prevent Disability Somewhat Likely</label><br />
    <asp:Literal ID="lString127_6" runat="server" />
    <input type="radio" id="rbResultsExpectedPreventDisabilityVeryLikely" name="rbResultsExpectedPreventDisability" runat="server" /><label for="rbResultsExpectedPreventDisabilityVeryLikely">Results Expected Prevent Disability Very Likely</label><br />
    <asp:Literal ID="lString128_6" runat="server" />
    <input type="radio" id="rbResultsExpectedPreventDisabilityExtremelyLikely" name="rbResultsExpectedPreventDisability" runat="server" /><label for="rbResultsExpectedPreventDisabilityExtremelyLikely">Results Expected Prevent Disability Extremely Likely</label><br />
    <asp:Literal ID="lString129_6" runat="server" />
    <input type="radio" id="rbResultsExpectedPreventDisabilityNA" name="rbResultsExpectedPreventDisability" runat="server" /><label for="rbResultsExpectedPreventDisabilityNA">Results Expected Prevent Disability NA</label><br />
    <asp:Literal ID="lString130_1" runat="server" />
    <asp:Literal ID="Literal35" runat="server" />
    <asp:Literal ID="Literal36" runat="server" />
    <asp:Literal ID="lString60" runat="server" />
    <input type="radio" id="rbODIPainIntesityNone" name="rbODIPainIntesity" runat="server" /><label for="rbODIPainIntesityNone">ODIPain Intesity None</label><br />
    <asp:Literal ID="lString131" runat="server" />
    <input type="radio" id="rbODIPainIntesityVeryMild" name="rbODIPainIntesity" runat="server" /><label for="rbODIPainIntesityVeryMild">ODIPain Intesity Very Mild</label><br />
    <asp:Literal ID="lString132" runat="server" />
    <input type="radio" id="rbODIPainIntesityModerate" name="rbODIPainIntesity" runat="server" /><label for="rbODIPainIntesityModerate">ODIPain Intesity Moderate</label><br />
    <asp:Literal ID="lString133" runat="server" />
    <input type="radio" id="rbODIPainIntesityFairlySevere" name="rbODIPainIntesity" runat="server" /><label for="rbODIPainIntesityFairlySevere">ODIPain Intesity Fairly Severe</label><br />
    <asp:Literal ID="lString134" runat="server" />
    <input type="radio" id="rbODIPainIntesityVerySevere" name="rbODIPainIntesity" runat="server" /><label for="rbODIPainIntesityVerySevere">ODIPain Intesity Very Severe</label><br />
    <asp:Literal ID="lString135" runat="server" />
    <input type="radio" id="rbODIPainIntesityWorst" name="rbODIPainIntesity" runat="server" /><label for="rbODIPainIntesityWorst">ODIPain Intesity Worst</label><br />
    <asp:Literal ID="lString136" runat="server" />
    <asp:Literal ID="lString61" runat="server" />
    <input type="radio" id="rbODIPersonalCareNormal" name="rbODIPersonalCare" runat="server" /><label for="rbODIPersonalCareNormal">ODIPersonal Care Normal</label><br />
    <asp:Literal ID="lString137" runat="server" />
    <input type="radio" id="rbODIPersonalCareVeryPainful" name="rbODIPersonalCare" runat="server" /><label for="rbODIPersonalCareVeryPainful">ODIPersonal Care Very Painful</label><br />
    <asp:Literal ID="lString138" runat="server" />
    <input type="radio" id="rbODIPersonalCarePainfulSlowAndCareful" name="rbODIPersonalCare" runat="server" /><label for="rbODIPersonalCarePainfulSlowAndCareful">ODIPersonal Care Painful Slow And Careful</label><br />
    <asp:Literal ID="lString139" runat="server" />
    <input type="radio" id="rbODIPersonalCareNeedLittleHelp" name="rbODIPersonalCare" runat="server" /><label for="rbODIPersonalCareNeedLittleHelp">ODIPersonal Care Need Little Help</label><br />
    <asp:Literal ID="lString140" runat="server" />
    <input type="radio" id="rbODIPersonalCareNeedHelpMostly" name="rbODIPersonalCare" runat="server" /><label for="rbODIPersonalCareNeedHelpMostly">ODIPersonal Care Need Help Mostly</label><br />
    <asp:Literal ID="lString141" runat="server" />
    <input type="radio" id="rbODIPersonalCareAbsent" name="rbODIPersonalCare" runat="server" /><label for="rbODIPersonalCareAbsent">ODIPersonal Care Absent</label><br />
    <asp:Literal ID="lString142" runat="server" />
    <asp:Literal ID="lString62" runat="server" />
    <input type="radio" id="rbODILifingYes" name="rbODILifing" runat="server" /><label for="rbODILifingYes">ODILifing Yes</label><br />
    <asp:Literal ID="lString143" runat="server" />
    <input type="radio" id="rbODILifingYesWithExtraPain" name="rbODILifing" runat="server" /><label for="rbODILifingYesWithExtraPain">ODILifing Yes With Extra Pain</label><br />
    <asp:Literal ID="lString144" runat="server" />
    <input type="radio" id="rbODILifingOnlyConvenientlyPositioned" name="rbODILifing" runat="server" /><label for="rbODILifingOnlyConvenientlyPositioned">ODILifing Only Conveniently Positioned</label><br />
    <asp:Literal ID="lString145" runat="server" />
    <input type="radio" id="rbODILifingOnlyLightConvenientlyPositioned" name="rbODILifing" runat="server" /><label for="rbODILifingOnlyLightConvenientlyPositioned">ODILifing Only Light Conveniently Positioned</label><br />
    <asp:Literal ID="lString146" runat="server" />
    <input type="radio" id="rbODILifingOnlyVeryLight" name="rbODILifing" runat="server" /><label for="rbODILifingOnlyVeryLight">ODILifing Only Very Light</label><br />
    <asp:Literal ID="lString147" runat="server" />
    <input type="radio" id="rbODILifingNo" name="rbODILifing" runat="server" /><label for="rbODILifingNo">ODILifing No</label><br />
    <asp:Literal ID="lString148" runat="server" />
    <asp:Literal ID="lString63" runat="server" />
    <input type="radio" id="rbODIWalkingNoPain" name="rbODIWalking" runat="server" /><label for="rbODIWalkingNoPain">ODIWalking No Pain</label><br />
    <asp:Literal ID="lString149" runat="server" />
    <input type="radio" id="rbODIWalkingOneOrLessMiles" name="rbODIWalking" runat="server" /><label for="rbODIWalkingOneOrLessMiles">ODIWalking One Or Less Miles</label><br />
    <asp:Literal ID="lString150" runat="server" />
    <input type="radio" id="rbODIWalkingHalfOrLessMiles" name="rbODIWalking" runat="server" /><label for="rbODIWalkingHalfOrLessMiles">ODIWalking Half Or Less Miles</label><br />
    <asp:Literal ID="lString151" runat="server" />
    <input type="radio" id="rbODIWalkingQuarterOrLessMiles" name="rbODIWalking" runat="server" /><label for="rbODIWalkingQuarterOrLessMiles">ODIWalking Quarter Or Less Miles</label><br />
    <asp:Literal ID="lString152" runat="server" />
    <input type="radio" id="rbODIWalkingOnlyWithStickOrCrutches" name="rbODIWalking" runat="server" /><label for="rbODIWalkingOnlyWithStickOrCrutches">ODIWalking Only With Stick Or Crutches</label><br />
    <asp:Literal ID="lString153" runat="server" />
    <input type="radio" id="rbODIWalkingNoneOnlyCrawl" name="rbODIWalking" runat="server" /><label for="rbODIWalkingNoneOnlyCrawl">ODIWalking None Only Crawl</label><br />
    <asp:Literal ID="lString154" runat="server" />
    <asp:Literal ID="lString64" runat="server" />
    <input type="radio" id="rbODISittingYes" name="rbODISitting" runat="server" /><label for="rbODISittingYes">ODISitting Yes</label><br />
    <asp:Literal ID="lString155" runat="server" />
    <input type="radio" id="rbODISittingOnlyFaveChair" name="rbODISitting" runat="server" /><label for="rbODISittingOnlyFaveChair">ODISitting Only Fave Chair</label><br />
    <asp:Literal ID="lString156" runat="server" />
    <input type="radio" id="rbODISittingOneHourOrLess" name="rbODISitting" runat="server" /><label for="rbODISittingOneHourOrLess">ODISitting One Hour Or Less</label><br />
    <asp:Literal ID="lString157" runat="server" />
    <input type="radio" id="rbODISittingYesThirtyMinutesOrLess" name="rbODISitting" runat="server" /><label for="rbODISittingYesThirtyMinutesOrLess">ODISitting Yes Thirty Minutes Or Less</label><br />
    <asp:Literal ID="lString158" runat="server" />
    <input type="radio" id="rbODISittingTenMinutesOrLess" name="rbODISitting" runat="server" /><label for="rbODISittingTenMinutesOrLess">ODISitting Ten Minutes Or Less</label><br />
    <asp:Literal ID="lString159" runat="server" />
    <input type="radio" id="rbODISittingNone" name="rbODISitting" runat="server" /><label for="rbODISittingNone">ODISitting None</label><br />
    <asp:Literal ID="lString160" runat="server" />
    <asp:Literal ID="lString65" runat="server" />
    <input type="radio" id="rbODIStandingYes" name="rbODIStanding" runat="server" /><label for="rbODIStandingYes">ODIStanding Yes</label><br />
    <asp:Literal ID="lString161" runat="server" />
    <input type="radio" id="rbODIStandingWithExtraPain" name="rbODIStanding" runat="server" /><label for="rbODIStandingWithExtraPain">ODIStanding With Extra Pain</label><br />
    <asp:Literal ID="lString162" runat="server" />
    <input type="radio" id="rbODIStandingOneHourOrLess" name="rbODIStanding" runat="server" /><label for="rbODIStandingOneHourOrLess">ODIStanding One Hour Or Less</label><br />
    <asp:Literal ID="lString163" runat="server" />
    <input type="radio" id="rbODIStandingThirtyMinutesOrLess" name="rbODIStanding" runat="server" /><label for="rbODIStandingThirtyMinutesOrLess">ODIStanding Thirty Minutes Or Less</label><br />
    <asp:Literal ID="lString164" runat="server" />
    <input type="radio" id="rbODIStandingTenMinutesOrLess" name="rbODIStanding" runat="server" /><label for="rbODIStandingTenMinutesOrLess">ODIStanding Ten Minutes Or Less</label><br />
    <asp:Literal ID="lString165" runat="server" />
    <input type="radio" id="rbODIStandingNone" name="rbODIStanding" runat="server" /><label for="rbODIStandingNone">ODIStanding None</label><br />
    <asp:Literal ID="lString166" runat="server" />
    <asp:Literal ID="lString66" runat="server" />
    <input type="radio" id="rbODISleepNeverDisturbed" name="rbODISleep" runat="server" /><label for="rbODISleepNeverDisturbed">ODISleep Never Disturbed</label><br />
    <asp:Literal ID="lString167" runat="server" />
    <input type="radio" id="rbODISleepOccasionallyDistrubed" name="rbODISleep" runat="server" /><label for="rbODISleepOccasionallyDistrubed">ODISleep Occasionally Distrubed</label><br />
    <asp:Literal ID="lString168" runat="server" />
    <input type="radio" id="rbODISleepLessThanSixHours" name="rbODISleep" runat="server" /><label for="rbODISleepLessThanSixHours">ODISleep Less Than Six Hours</label><br />
    <asp:Literal ID="lString169" runat="server" />
    <input type="radio" id="rbODISleepLessThanFourHours" name="rbODISleep" runat="server" /><label for="rbODISleepLessThanFourHours">ODISleep Less Than Four Hours</label><br />
    <asp:Literal ID="lString170" runat="server" />
    <input type="radio" id="rbODISleepLessThanTwoHours" name="rbODISleep" runat="server" /><label for="rbODISleepLessThanTwoHours">ODISleep Less Than Two Hours</label><br />
    <asp:Literal ID="lString171" runat="server" />
    <input type="radio" id="rbODISleepNone" name="rbODISleep" runat="server" /><label for="rbODISleepNone">ODISleep None</label><br />
    <asp:Literal ID="lString172" runat="server" />
    <asp:Literal ID="lString67" runat="server" />
    <input type="radio" id="rbSexLifeNormal" name="rbSexLifeNormal" runat="server" /><label for="rbSexLifeNormal">Sex Life Normal</label><br />
    <asp:Literal ID="lString173" runat="server" />
    <input type="radio" id="rbSexLifeNormalWithExtraPain" name="rbSexLifeNormal" runat="server" /><label for="rbSexLifeNormalWithExtraPain">Sex Life Normal With Extra Pain</label><br />
    <asp:Literal ID="lString174" runat="server" />
    <input type="radio" id="rbSexLifeNormalButVeryPainful" name="rbSexLifeNormal" runat="server" /><label for="rbSexLifeNormalButVeryPainful">Sex Life Normal But Very Painful</label><br />
    <asp:Literal ID="lString175" runat="server" />
    <input type="radio" id="rbSexLifeSeverelyRestrictedByPain" name="rbSexLife" runat="server" /><label for="rbSexLifeSeverelyRestrictedByPain">Sex Life Severely Restricted By Pain</label><br />
    <asp:Literal ID="lString176" runat="server" />
    <input type="radio" id="rbSexLifeNearlyAbsent" name="rbSexLife" runat="server" /><label for="rbSexLifeNearlyAbsent">Sex Life Nearly Absent</label><br />
    <asp:Literal ID="lString177" runat="server" />
    <input type="radio" id="rbSexLifeNone" name="rbSexLife" runat="server" /><label for="rbSexLifeNone">Sex Life None</label><br />
    <asp:Literal ID="lString178" runat="server" />
    <asp:Literal ID="lString68" runat="server" />
    <input type="radio" id="rbODISocialNormal" name="rbODISocial" runat="server" /><label for="rbODISocialNormal">ODISocial Normal</label><br />
    <asp:Literal ID="lString179" runat="server" />
    <input type="radio" id="rbODISocialButIncreasesPain" name="rbODISocial" runat="server" /><label for="rbODISocialButIncreasesPain">ODISocial But Increases Pain</label><br />
    <asp:Literal ID="lString180" runat="server" />
    <input type="radio" id="rbODISocialNoSignificantEffect" name="rbODISocial" runat="server" /><label for="rbODISocialNoSignificantEffect">ODISocial No Significant Effect</label><br />
    <asp:Literal ID="lString181" runat="server" />
    <input type="radio" id="rbODISocialRestricted" name="rbODISocial" runat="server" /><label for="rbODISocialRestricted">ODISocial Restricted</label><br />
    <asp:Literal ID="lString182" runat="server" />
    <input type="radio" id="rbODISocialRestrictedToHome" name="rbODISocial" runat="server" /><label for="rbODISocialRestrictedToHome">ODISocial Restricted To Home</label><br />
    <asp:Literal ID="lString183" runat="server" />
    <input type="radio" id="rbODISocialNone" name="rbODISocial" runat="server" /><label for="rbODISocialNone">ODISocial None</label><br />
    <asp:Literal ID="lString184" runat="server" />
    <asp:Literal ID="lString69" runat="server" />
    <input type="radio" id="rbODITravelAnywhere" name="rbODITravelAnywhere" runat="server" /><label for="rbODITravelAnywhere">ODITravel Anywhere</label><br />
    <asp:Literal ID="lString185" runat="server" />
    <input type="radio" id="rbODITravelAnywhereWithExtraPain" name="rbODITravelAnywhere" runat="server" /><label for="rbODITravelAnywhereWithExtraPain">ODITravel Anywhere With Extra Pain</label><br />
    <asp:Literal ID="lString186" runat="server" />
    <input type="radio" id="rbODITravelOverTwoHoursManagable" name="rbODITravel" runat="server" /><label for="rbODITravelOverTwoHoursManagable">ODITravel Over Two Hours Managable</label><br />
    <asp:Literal ID="lString187" runat="server" />
    <input type="radio" id="rbODITravelLessThanOneHour" name="rbODITravel" runat="server" /><label for="rbODITravelLessThanOneHour">ODITravel Less Than One Hour</label><br />
    <asp:Literal ID="lString188" runat="server" />
    <input type="radio" id="rbODITravelLessThanThirtyMinutes" name="rbODITravel" runat="server" /><label for="rbODITravelLessThanThirtyMinutes">ODITravel Less Than Thirty Minutes</label><br />
    <asp:Literal ID="lString189" runat="server" />
    <input type="radio" id="rbODITravelNone" name="rbODITravel" runat="server" /><label for="rbODITravelNone">ODITravel None</label><br />
    <asp:Literal ID="lString190" runat="server" />
    <asp:Literal ID="Literal37" runat="server" />
    <asp:Literal ID="lString70" runat="server" />
    <input type="radio" id="rbBackPainSpreadToLegsAgree" name="rbBackPainSpreadToLegs" runat="server" /><label for="rbBackPainSpreadToLegsAgree">Back Pain Spread To Legs Agree</label><br />
    <asp:Literal ID="lString191_1" runat="server" />
    <input type="radio" id="rbBackPainSpreadToLegsDisagree" name="rbBackPainSpreadToLegs" runat="server" /><label for="rbBackPainSpreadToLegsDisagree">Back Pain Spread To Legs Disagree</label><br />
    <asp:Literal ID="lString192_1" runat="server" />
    <asp:Literal ID="lString71" runat="server" />
    <input type="radio" id="rbPainInShoulderOrNeckAgree" name="rbPainInShoulderOrNeck" runat="server" /><label for="rbPainInShoulderOrNeckAgree">Pain In Shoulder Or Neck Agree</label><br />
    <asp:Literal ID="lString191_8" runat="server" />
    <input type="radio" id="rbPainInShoulderOrNeckDisagree" name="rbPainInShoulderOrNeck" runat="server" /><label for="rbPainInShoulderOrNeckDisagree">Pain In Shoulder Or Neck Disagree</label><br />
    <asp:Literal ID="lString192_3" runat="server" />
    <asp:Literal ID="lString72" runat="server" />
    <input type="radio" id="rbOnlyWalkedShortDistAgree" name="rbOnlyWalkedShortDist" runat="server" /><label for="rbOnlyWalkedShortDistAgree">Only Walked Short Dist Agree</label><br />
    <asp:Literal ID="lString191_4" runat="server" />
    <input type="radio" id="rbOnlyWalkedShortDistDisagree" name="rbOnlyWalkedShortDist" runat="server" /><label for="rbOnlyWalkedShortDistDisagree">Only Walked Short Dist Disagree</label><br />
    <asp:Literal ID="lString192_5" runat="server" />
    <asp:Literal ID="lString73" runat="server" />
    <input type="radio" id="rbDressedSlowlyAgree" name="rbDressedSlowly" runat="server" /><label for="rbDressedSlowlyAgree">Dressed Slowly Agree</label><br />
    <asp:Literal ID="lString191_6" runat="server" />
    <input type="radio" id="rbDressedSlowlyDisagree" name="rbDressedSlowly" runat="server" /><label for="rbDressedSlowlyDisagree">Dressed Slowly Disagree</label><br />
    <asp:Literal ID="lString192_7" runat="server" />
    <asp:Literal ID="lString74" runat="server" />
    <input type="radio" id="rbNotSafeToBePhysicallyActiveAgree" name="rbNotSafeToBePhysicallyActive" runat="server" /><label for="rbNotSafeToBePhysicallyActiveAgree">Not Safe To Be Physically Active Agree</label><br />
    <asp:Literal ID="lString191_2" runat="server" />
    <input type="radio" id="rbNotSafeToBePhysicallyActiveDisagree" name="rbNotSafeToBePhysicallyActive" runat="server" /><label for="rbNotSafeToBePhysicallyActiveDisagree">Not Safe To Be Physically Active Disagree</label><br />
    <asp:Literal ID="lString192_8" runat="server" />
    <asp:Literal ID="lString75" runat="server" />
    <input type="radio" id="rbWorriedThoughtsAgree" name="rbWorriedThoughts" runat="server" /><label for="rbWorriedThoughtsAgree">Worried Thoughts Agree</label><br />
    <asp:Literal ID="lString191_3" runat="server" />
    <input type="radio" id="rbWorriedThoughtsDisagree" name="rbWorriedThoughts" runat="server" /><label for="rbWorriedThoughtsDisagree">Worried Thoughts Disagree</label><br />
    <asp:Literal ID="lString192_9" runat="server" />
    <asp:Literal ID="lString76" runat="server" />
    <input type="radio" id="rbNeverGetBetterAgree" name="rbNeverGetBetter" runat="server" /><label for="rbNeverGetBetterAgree">Never Get Better Agree</label><br />
    <asp:Literal ID="lString191_7" runat="server" />
    <input type="radio" id="rbNeverGetBetterDisagree" name="rbNeverGetBetter" runat="server" /><label for="rbNeverGetBetterDisagree">Never Get Better Disagree</label><br />
    <asp:Literal ID="lString192_10" runat="server" />
    <asp:Literal ID="lString77" runat="server" />
    <input type="radio" id="rbStoppedEnjoyingAgree" name="rbStoppedEnjoying" runat="server" /><label for="rbStoppedEnjoyingAgree">Stopped Enjoying Agree</label><br />
    <asp:Literal ID="lString191_5" runat="server" />
    <input type="radio" id="rbStoppedEnjoyingDisagree" name="rbStoppedEnjoying" runat="server" /><label for="rbStoppedEnjoyingDisagree">Stopped Enjoying Disagree</label><br />
    <asp:Literal ID="lString192_11" runat="server" />
    <asp:Literal ID="lString78" runat="server" />
    <input type="radio" id="rbBothersomeNotAtAll" name="rbBothersome" runat="server" /><label for="rbBothersomeNotAtAll">Bothersome Not At All</label><br />
    <asp:Literal ID="lString193" runat="server" />
    <input type="radio" id="rbBothersomeSlightly" name="rbBothersome" runat="server" /><label for="rbBothersomeSlightly">Bothersome Slightly</label><br />
    <asp:Literal ID="lString194" runat="server" />
    <input type="radio" id="rbBothersomeModerately" name="rbBothersome" runat="server" /><label for="rbBothersomeModerately">Bothersome Moderately</label><br />
    <asp:Literal ID="lString195" runat="server" />
    <input type="radio" id="rbBothersomeVeryMuch" name="rbBothersome" runat="server" /><label for="rbBothersomeVeryMuch">Bothersome Very Much</label><br />
    <asp:Literal ID="lString196" runat="server" />
    <input type="radio" id="rbBothersomeExtremely" name="rbBothersome" runat="server" /><label for="rbBothersomeExtremely">Bothersome Extremely</label><br />
    <asp:Literal ID="lString197" runat="server" />
    <asp:Literal ID="Literal74" runat="server" />
    <asp:Literal ID="Literal73" runat="server" />
    <asp:Label runat="server" AssociatedControlID="lstParentCategory" Text="Parent Category" /> <asp:DropDownList ID="lstParentCategory" runat="server" /><br />
    <asp:Label runat="server" AssociatedControlID="txtNewCategory" Text="New Category" /> <asp:TextBox ID="txtNewCategory" runat="server" /><br />
    <asp:Label runat="server" AssociatedControlID="lstCategory" Text="Category" /> <asp:ListBox ID="lstCategory" runat="server" SelectionMode="Multiple" /><br />
    <asp:Label runat="server" AssociatedControlID="lstCategoryRemoved" Text="Category Removed" /> <asp:ListBox ID="lstCategoryRemoved" runat="server" SelectionMode="Multiple" /><br />
    <h2>Answers</h2>
    <div id="soAnswers">
      <p><input type="checkbox" id="f_WorstPainBack" data-f="WorstPainBack" data-t="b" /> <label for="f_WorstPainBack">Worst Pain Back</label></p>
      <p><input type="checkbox" id="f_WorstPainLeg" data-f="WorstPainLeg" data-t="b" /> <label for="f_WorstPainLeg">Worst Pain Leg</label></p>
      <p><input type="checkbox" id="f_WorstPainEqual" data-f="WorstPainEqual" data-t="b" /> <label for="f_WorstPainEqual">Worst Pain Equal</label></p>
      <p><input type="checkbox" id="f_WorstPainStopEverYes" data-f="WorstPainStopEverYes" data-t="b" /> <label for="f_WorstPainStopEverYes">Worst Pain Stop Ever Yes</label></p>
      <p><input type="checkbox" id="f_WorstPainStopEverNo" data-f="WorstPainStopEverNo" data-t="b" /> <label for="f_WorstPainStopEverNo">Worst Pain Stop Ever No</label></p>
      <p><input type="checkbox" id="f_BackProbStartInury" data-f="BackProbStartInury" data-t="b" /> <label for="f_BackProbStartInury">Back Prob Start Inury</label></p>
      <p><input type="checkbox" id="f_BackProbStartAccident" data-f="BackProbStartAccident" data-t="b" /> <label for="f_BackProbStartAccident">Back Prob Start Accident</label></p>
      <p><input type="checkbox" id="f_BackProbStartNoSpecificCause" data-f="BackProbStartNoSpecificCause" data-t="b" /> <label for="f_BackProbStartNoSpecificCause">Back Prob Start No Specific Cause</label></p>
      <p><input type="checkbox" id="f_PrevHistOfBackProbYes" data-f="PrevHistOfBackProbYes" data-t="b" /> <label for="f_PrevHistOfBackProbYes">Prev Hist Of Back Prob Yes</label></p>
      <p><label for="f_PrevHistOfBackProbDescribe">Prev Hist Of Back Prob Describe</label> <input type="text" id="f_PrevHistOfBackProbDescribe" data-f="PrevHistOfBackProbDescribe" /></p>
      <p><input type="checkbox" id="f_PrevHistOfBackProbNo" data-f="PrevHistOfBackProbNo" data-t="b" /> <label for="f_PrevHistOfBackProbNo">Prev Hist Of Back Prob No</label></p>
      <p><input type="checkbox" id="f_HadSurgeryForBackProbYes" data-f="HadSurgeryForBackProbYes" data-t="b" /> <label for="f_HadSurgeryForBackProbYes">Had Surgery For Back Prob Yes</label></p>
      <p><label for="f_HadSurgeryForBackProbDescribe">Had Surgery For Back Prob Describe</label> <input type="text" id="f_HadSurgeryForBackProbDescribe" data-f="HadSurgeryForBackProbDescribe" /></p>
      <p><input type="checkbox" id="f_HadSurgeryForBackProbNo" data-f="HadSurgeryForBackProbNo" data-t="b" /> <label for="f_HadSurgeryForBackProbNo">Had Surgery For Back Prob No</label></p>
      <p><input type="checkbox" id="f_HowLongCurrentEpLessThan6weeks" data-f="HowLongCurrentEpLessThan6weeks" data-t="b" /> <label for="f_HowLongCurrentEpLessThan6weeks">How Long Current Ep Less Than6weeks</label></p>
      <p><input type="checkbox" id="f_HowLongCurrentEp6to12weeks" data-f="HowLongCurrentEp6to12weeks" data-t="b" /> <label for="f_HowLongCurrentEp6to12weeks">How Long Current Ep6to12weeks</label></p>
      <p><input type="checkbox" id="f_HowLongCurrentEp3to6months" data-f="HowLongCurrentEp3to6months" data-t="b" /> <label for="f_HowLongCurrentEp3to6months">How Long Current Ep3to6months</label></p>
      <p><input type="checkbox" id="f_HowLongCurrentEp6to12months" data-f="HowLongCurrentEp6to12months" data-t="b" /> <label for="f_HowLongCurrentEp6to12months">How Long Current Ep6to12months</label></p>
      <p><input type="checkbox" id="f_HowLongCurrentEpGreaterThan12months" data-f="HowLongCurrentEpGreaterThan12months" data-t="b" /> <label for="f_HowLongCurrentEpGreaterThan12months">How Long Current Ep Greater Than12months</label></p>
      <p><input type="checkbox" id="f_HowLongCurrentEpNA" data-f="HowLongCurrentEpNA" data-t="b" /> <label for="f_HowLongCurrentEpNA">How Long Current Ep NA</label></p>
      <p><input type="checkbox" id="f_CurrentlyInvolvedInLegalAction" data-f="CurrentlyInvolvedInLegalAction" data-t="b" /> <label for="f_CurrentlyInvolvedInLegalAction">Currently Involved In Legal Action</label></p>
      <p><input type="checkbox" id="f_CurrentlyInvolvedInInsuranceClaim" data-f="CurrentlyInvolvedInInsuranceClaim" data-t="b" /> <label for="f_CurrentlyInvolvedInInsuranceClaim">Currently Involved In Insurance Claim</label></p>
      <p><input type="checkbox" id="f_CurrentlyInvolvedInWorersCompensation" data-f="CurrentlyInvolvedInWorersCompensation" data-t="b" /> <label for="f_CurrentlyInvolvedInWorersCompensation">Currently Involved In Worers Compensation</label></p>
      <p><input type="checkbox" id="f_CurrentlyInvolvedInNoClaim" data-f="CurrentlyInvolvedInNoClaim" data-t="b" /> <label for="f_CurrentlyInvolvedInNoClaim">Currently Involved In No Claim</label></p>
      <p><label for="f_BackPainAtBest">Back Pain At Best</label> <input type="text" id="f_BackPainAtBest" data-f="BackPainAtBest" /></p>
      <p><label for="f_BackPainAtWorst">Back Pain At Worst</label> <input type="text" id="f_BackPainAtWorst" data-f="BackPainAtWorst" /></p>
      <p><label for="f_LegPainAtBest">Leg Pain At Best</label> <input type="text" id="f_LegPainAtBest" data-f="LegPainAtBest" /></p>
      <p><label for="f_LegPainAtWorst">Leg Pain At Worst</label> <input type="text" id="f_LegPainAtWorst" data-f="LegPainAtWorst" /></p>
      <p><label for="f_LowBackPain">Low Back Pain</label> <input type="text" id="f_LowBackPain" data-f="LowBackPain" /></p>
      <p><label for="f_LegPain">Leg Pain</label> <input type="text" id="f_LegPain" data-f="LegPain" /></p>
      <p><label for="f_NumbLegOrFoot">Numb Leg Or Foot</label> <input type="text" id="f_NumbLegOrFoot" data-f="NumbLegOrFoot" /></p>
      <p><label for="f_WeaknessInLegOrFoot">Weakness In Leg Or Foot</label> <input type="text" id="f_WeaknessInLegOrFoot" data-f="WeaknessInLegOrFoot" /></p>
      <p><input type="checkbox" id="f_PainIsImproving" data-f="PainIsImproving" data-t="b" /> <label for="f_PainIsImproving">Pain Is Improving</label></p>
      <p><input type="checkbox" id="f_PainIsStayingTheSame" data-f="PainIsStayingTheSame" data-t="b" /> <label for="f_PainIsStayingTheSame">Pain Is Staying The Same</label></p>
      <p><input type="checkbox" id="f_PainIsGettingWorse" data-f="PainIsGettingWorse" data-t="b" /> <label for="f_PainIsGettingWorse">Pain Is Getting Worse</label></p>
      <p><label for="f_MakesSymptomsWorse">Makes Symptoms Worse</label> <input type="text" id="f_MakesSymptomsWorse" data-f="MakesSymptomsWorse" /></p>
      <p><label for="f_MakesSymptomsBetter">Makes Symptoms Better</label> <input type="text" id="f_MakesSymptomsBetter" data-f="MakesSymptomsBetter" /></p>
      <p><input type="checkbox" id="f_BladderChangesYes" data-f="BladderChangesYes" data-t="b" /> <label for="f_BladderChangesYes">Bladder Changes Yes</label></p>
      <p><label for="f_BladderChanges">Bladder Changes</label> <input type="text" id="f_BladderChanges" data-f="BladderChanges" /></p>
      <p><input type="checkbox" id="f_BladderChangesNo" data-f="BladderChangesNo" data-t="b" /> <label for="f_BladderChangesNo">Bladder Changes No</label></p>
      <p><input type="checkbox" id="f_MedicationNone" data-f="MedicationNone" data-t="b" /> <label for="f_MedicationNone">Medication None</label></p>
      <p><input type="checkbox" id="f_MedicationTylenolOrOtherOTC" data-f="MedicationTylenolOrOtherOTC" data-t="b" /> <label for="f_MedicationTylenolOrOtherOTC">Medication Tylenol Or Other OTC</label></p>
      <p><input type="checkbox" id="f_MedicationPrescriptionAntiInflammatory" data-f="MedicationPrescriptionAntiInflammatory" data-t="b" /> <label for="f_MedicationPrescriptionAntiInflammatory">Medication Prescription Anti Inflammatory</label></p>
      <p><input type="checkbox" id="f_MedicationTylenol3Or4" data-f="MedicationTylenol3Or4" data-t="b" /> <label for="f_MedicationTylenol3Or4">Medication Tylenol3 Or4</label></p>
      <p><input type="checkbox" id="f_MedicationPercocet" data-f="MedicationPercocet" data-t="b" /> <label for="f_MedicationPercocet">Medication Percocet</label></p>
      <p><input type="checkbox" id="f_MedicationOxycontinOrMorphine" data-f="MedicationOxycontinOrMorphine" data-t="b" /> <label for="f_MedicationOxycontinOrMorphine">Medication Oxycontin Or Morphine</label></p>
      <p><input type="checkbox" id="f_MedicationHydromorphone" data-f="MedicationHydromorphone" data-t="b" /> <label for="f_MedicationHydromorphone">Medication Hydromorphone</label></p>
      <p><input type="checkbox" id="f_MedicationOther" data-f="MedicationOther" data-t="b" /> <label for="f_MedicationOther">Medication Other</label></p>
      <p><input type="checkbox" id="f_InvestigatedXRay" data-f="InvestigatedXRay" data-t="b" /> <label for="f_InvestigatedXRay">Investigated XRay</label></p>
      <p><input type="checkbox" id="f_InvestigatedCTScan" data-f="InvestigatedCTScan" data-t="b" /> <label for="f_InvestigatedCTScan">Investigated CTScan</label></p>
      <p><input type="checkbox" id="f_InvestigatedMRI" data-f="InvestigatedMRI" data-t="b" /> <label for="f_InvestigatedMRI">Investigated MRI</label></p>
      <p><input type="checkbox" id="f_InvestigatedBoneScan" data-f="InvestigatedBoneScan" data-t="b" /> <label for="f_InvestigatedBoneScan">Investigated Bone Scan</label></p>
      <p><input type="checkbox" id="f_InvestigatedEMGNerveConduction" data-f="InvestigatedEMGNerveConduction" data-t="b" /> <label for="f_InvestigatedEMGNerveConduction">Investigated EMGNerve Conduction</label></p>
      <p><label for="f_MedicationDoseTylenolOrOtherOTC">Medication Dose Tylenol Or Other OTC</label> <input type="text" id="f_MedicationDoseTylenolOrOtherOTC" data-f="MedicationDoseTylenolOrOtherOTC" /></p>
      <p><label for="f_MedicationQuantityTylenolOrOtherOTC">Medication Quantity Tylenol Or Other OTC</label> <input type="text" id="f_MedicationQuantityTylenolOrOtherOTC" data-f="MedicationQuantityTylenolOrOtherOTC" /></p>
      <p><label for="f_MedicationWhenStartTylenolOrOtherOTC">Medication When Start Tylenol Or Other OTC</label> <input type="text" id="f_MedicationWhenStartTylenolOrOtherOTC" data-f="MedicationWhenStartTylenolOrOtherOTC" /></p>
      <p><label for="f_MedicationDosePrescriptionAntiInflammatory">Medication Dose Prescription Anti Inflammatory</label> <input type="text" id="f_MedicationDosePrescriptionAntiInflammatory" data-f="MedicationDosePrescriptionAntiInflammatory" /></p>
      <p><label for="f_MedicationQuantityPrescriptionAntiInflammatory">Medication Quantity Prescription Anti Inflammatory</label> <input type="text" id="f_MedicationQuantityPrescriptionAntiInflammatory" data-f="MedicationQuantityPrescriptionAntiInflammatory" /></p>
      <p><label for="f_MedicationWhenStartPrescriptionAntiInflammatory">Medication When Start Prescription Anti Inflammatory</label> <input type="text" id="f_MedicationWhenStartPrescriptionAntiInflammatory" data-f="MedicationWhenStartPrescriptionAntiInflammatory" /></p>
      <p><label for="f_MedicationDoseTylenol3Or4">Medication Dose Tylenol3 Or4</label> <input type="text" id="f_MedicationDoseTylenol3Or4" data-f="MedicationDoseTylenol3Or4" /></p>
      <p><label for="f_MedicationQuantityTylenol3Or4">Medication Quantity Tylenol3 Or4</label> <input type="text" id="f_MedicationQuantityTylenol3Or4" data-f="MedicationQuantityTylenol3Or4" /></p>
      <p><label for="f_MedicationWhenStartTylenol3Or4">Medication When Start Tylenol3 Or4</label> <input type="text" id="f_MedicationWhenStartTylenol3Or4" data-f="MedicationWhenStartTylenol3Or4" /></p>
      <p><label for="f_MedicationDosePercocet">Medication Dose Percocet</label> <input type="text" id="f_MedicationDosePercocet" data-f="MedicationDosePercocet" /></p>
      <p><label for="f_MedicationQuantityPercocet">Medication Quantity Percocet</label> <input type="text" id="f_MedicationQuantityPercocet" data-f="MedicationQuantityPercocet" /></p>
      <p><label for="f_MedicationWhenStartPercocet">Medication When Start Percocet</label> <input type="text" id="f_MedicationWhenStartPercocet" data-f="MedicationWhenStartPercocet" /></p>
      <p><label for="f_MedicationDoseOxycontinOrMorphine">Medication Dose Oxycontin Or Morphine</label> <input type="text" id="f_MedicationDoseOxycontinOrMorphine" data-f="MedicationDoseOxycontinOrMorphine" /></p>
      <p><label for="f_MedicationQuantityOxycontinOrMorphine">Medication Quantity Oxycontin Or Morphine</label> <input type="text" id="f_MedicationQuantityOxycontinOrMorphine" data-f="MedicationQuantityOxycontinOrMorphine" /></p>
      <p><label for="f_MedicationWhenStartOxycontinOrMorphine">Medication When Start Oxycontin Or Morphine</label> <input type="text" id="f_MedicationWhenStartOxycontinOrMorphine" data-f="MedicationWhenStartOxycontinOrMorphine" /></p>
      <p><label for="f_MedicationDoseHydromorphone">Medication Dose Hydromorphone</label> <input type="text" id="f_MedicationDoseHydromorphone" data-f="MedicationDoseHydromorphone" /></p>
      <p><label for="f_MedicationQuantityHydromorphone">Medication Quantity Hydromorphone</label> <input type="text" id="f_MedicationQuantityHydromorphone" data-f="MedicationQuantityHydromorphone" /></p>
      <p><label for="f_MedicationWhenStartHydromorphone">Medication When Start Hydromorphone</label> <input type="text" id="f_MedicationWhenStartHydromorphone" data-f="MedicationWhenStartHydromorphone" /></p>
      <p><label for="f_SMedicationOther">SMedication Other</label> <input type="text" id="f_SMedicationOther" data-f="SMedicationOther" /></p>
      <p><label for="f_WorkDesc">Work Desc</label> <input type="text" id="f_WorkDesc" data-f="WorkDesc" /></p>
      <p><input type="checkbox" id="f_CurrentlyWorking" data-f="CurrentlyWorking" data-t="b" /> <label for="f_CurrentlyWorking">Currently Working</label></p>
      <p><input type="checkbox" id="f_NotEmployed" data-f="NotEmployed" data-t="b" /> <label for="f_NotEmployed">Not Employed</label></p>
      <p><input type="checkbox" id="f_ModifiedDuties" data-f="ModifiedDuties" data-t="b" /> <label for="f_ModifiedDuties">Modified Duties</label></p>
      <p><input type="checkbox" id="f_OnDisabilityBenefits" data-f="OnDisabilityBenefits" data-t="b" /> <label for="f_OnDisabilityBenefits">On Disability Benefits</label></p>
      <p><input type="checkbox" id="f_Student" data-f="Student" data-t="b" /> <label for="f_Student">Student</label></p>
      <p><input type="checkbox" id="f_Retired" data-f="Retired" data-t="b" /> <label for="f_Retired">Retired</label></p>
      <p><label for="f_WorkingOther">Working Other</label> <input type="text" id="f_WorkingOther" data-f="WorkingOther" /></p>
      <p><input type="checkbox" id="f_JobPhysicallyDemandingYes" data-f="JobPhysicallyDemandingYes" data-t="b" /> <label for="f_JobPhysicallyDemandingYes">Job Physically Demanding Yes</label></p>
      <p><label for="f_JobPhysicallyDemandingDesc">Job Physically Demanding Desc</label> <input type="text" id="f_JobPhysicallyDemandingDesc" data-f="JobPhysicallyDemandingDesc" /></p>
      <p><input type="checkbox" id="f_JobPhysicallyDemandingNo" data-f="JobPhysicallyDemandingNo" data-t="b" /> <label for="f_JobPhysicallyDemandingNo">Job Physically Demanding No</label></p>
      <p><input type="checkbox" id="f_JobMentallyDemandingYes" data-f="JobMentallyDemandingYes" data-t="b" /> <label for="f_JobMentallyDemandingYes">Job Mentally Demanding Yes</label></p>
      <p><input type="checkbox" id="f_JobMentallyDemandingNo" data-f="JobMentallyDemandingNo" data-t="b" /> <label for="f_JobMentallyDemandingNo">Job Mentally Demanding No</label></p>
      <p><input type="checkbox" id="f_ExerciseNeverBecauseLowBackPain" data-f="ExerciseNeverBecauseLowBackPain" data-t="b" /> <label for="f_ExerciseNeverBecauseLowBackPain">Exercise Never Because Low Back Pain</label></p>
      <p><input type="checkbox" id="f_ExerciseNever" data-f="ExerciseNever" data-t="b" /> <label for="f_ExerciseNever">Exercise Never</label></p>
      <p><input type="checkbox" id="f_ExerciseOnceOrLessPerWeek" data-f="ExerciseOnceOrLessPerWeek" data-t="b" /> <label for="f_ExerciseOnceOrLessPerWeek">Exercise Once Or Less Per Week</label></p>
      <p><input type="checkbox" id="f_ExerciseTwiceOrMorePerWeek" data-f="ExerciseTwiceOrMorePerWeek" data-t="b" /> <label for="f_ExerciseTwiceOrMorePerWeek">Exercise Twice Or More Per Week</label></p>
      <p><label for="f_GivenUpRecActivitiesBecauseOfPain">Given Up Rec Activities Because Of Pain</label> <input type="text" id="f_GivenUpRecActivitiesBecauseOfPain" data-f="GivenUpRecActivitiesBecauseOfPain" /></p>
      <p><label for="f_HowLongSitComfortably">How Long Sit Comfortably</label> <input type="text" id="f_HowLongSitComfortably" data-f="HowLongSitComfortably" /></p>
      <p><label for="f_HowLongStandComfortably">How Long Stand Comfortably</label> <input type="text" id="f_HowLongStandComfortably" data-f="HowLongStandComfortably" /></p>
      <p><label for="f_HowLongWalkComfortably">How Long Walk Comfortably</label> <input type="text" id="f_HowLongWalkComfortably" data-f="HowLongWalkComfortably" /></p>
      <p><label for="f_HowLongSleepComfortably">How Long Sleep Comfortably</label> <input type="text" id="f_HowLongSleepComfortably" data-f="HowLongSleepComfortably" /></p>
      <p><input type="checkbox" id="f_ChiropracticHelpful" data-f="ChiropracticHelpful" data-t="b" /> <label for="f_ChiropracticHelpful">Chiropractic Helpful</label></p>
      <p><input type="checkbox" id="f_ChiropracticNoBenefit" data-f="ChiropracticNoBenefit" data-t="b" /> <label for="f_ChiropracticNoBenefit">Chiropractic No Benefit</label></p>
      <p><input type="checkbox" id="f_PhysiotherapyHelpful" data-f="PhysiotherapyHelpful" data-t="b" /> <label for="f_PhysiotherapyHelpful">Physiotherapy Helpful</label></p>
      <p><input type="checkbox" id="f_PhysiotherapyNoBenefit" data-f="PhysiotherapyNoBenefit" data-t="b" /> <label for="f_PhysiotherapyNoBenefit">Physiotherapy No Benefit</label></p>
      <p><input type="checkbox" id="f_MassageHelpful" data-f="MassageHelpful" data-t="b" /> <label for="f_MassageHelpful">Massage Helpful</label></p>
      <p><input type="checkbox" id="f_MassageNoBenefit" data-f="MassageNoBenefit" data-t="b" /> <label for="f_MassageNoBenefit">Massage No Benefit</label></p>
      <p><input type="checkbox" id="f_AcupunctureHelpful" data-f="AcupunctureHelpful" data-t="b" /> <label for="f_AcupunctureHelpful">Acupuncture Helpful</label></p>
      <p><input type="checkbox" id="f_AcupunctureNoBenefit" data-f="AcupunctureNoBenefit" data-t="b" /> <label for="f_AcupunctureNoBenefit">Acupuncture No Benefit</label></p>
      <p><label for="f_TriedOther">Tried Other</label> <input type="text" id="f_TriedOther" data-f="TriedOther" /></p>
      <p><input type="checkbox" id="f_HadBackProbInvestigatedYes" data-f="HadBackProbInvestigatedYes" data-t="b" /> <label for="f_HadBackProbInvestigatedYes">Had Back Prob Investigated Yes</label></p>
      <p><label for="f_InvestigatedDateXRay">Investigated Date XRay</label> <input type="text" id="f_InvestigatedDateXRay" data-f="InvestigatedDateXRay" /></p>
      <p><label for="f_InvestigatedDateCTScan">Investigated Date CTScan</label> <input type="text" id="f_InvestigatedDateCTScan" data-f="InvestigatedDateCTScan" /></p>
      <p><label for="f_InvestigatedDateMRI">Investigated Date MRI</label> <input type="text" id="f_InvestigatedDateMRI" data-f="InvestigatedDateMRI" /></p>
      <p><label for="f_InvestigatedDateBoneScan">Investigated Date Bone Scan</label> <input type="text" id="f_InvestigatedDateBoneScan" data-f="InvestigatedDateBoneScan" /></p>
      <p><label for="f_InvestigatedDateEMGNerveConduction">Investigated Date EMGNerve Conduction</label> <input type="text" id="f_InvestigatedDateEMGNerveConduction" data-f="InvestigatedDateEMGNerveConduction" /></p>
      <p><input type="checkbox" id="f_HadBackProbInvestigatedNo" data-f="HadBackProbInvestigatedNo" data-t="b" /> <label for="f_HadBackProbInvestigatedNo">Had Back Prob Investigated No</label></p>
      <p><input type="checkbox" id="f_HighCholesterolYes" data-f="HighCholesterolYes" data-t="b" /> <label for="f_HighCholesterolYes">High Cholesterol Yes</label></p>
      <p><input type="checkbox" id="f_HighColesterolLimitFunctionYes" data-f="HighColesterolLimitFunctionYes" data-t="b" /> <label for="f_HighColesterolLimitFunctionYes">High Colesterol Limit Function Yes</label></p>
      <p><input type="checkbox" id="f_HighColesterolLimitFunctionNo" data-f="HighColesterolLimitFunctionNo" data-t="b" /> <label for="f_HighColesterolLimitFunctionNo">High Colesterol Limit Function No</label></p>
      <p><input type="checkbox" id="f_HighCholesterolNo" data-f="HighCholesterolNo" data-t="b" /> <label for="f_HighCholesterolNo">High Cholesterol No</label></p>
      <p><input type="checkbox" id="f_HighBloodPressureYes" data-f="HighBloodPressureYes" data-t="b" /> <label for="f_HighBloodPressureYes">High Blood Pressure Yes</label></p>
      <p><input type="checkbox" id="f_HighBloodPressureLimitFunctionYes" data-f="HighBloodPressureLimitFunctionYes" data-t="b" /> <label for="f_HighBloodPressureLimitFunctionYes">High Blood Pressure Limit Function Yes</label></p>
      <p><input type="checkbox" id="f_HighBloodPressureLimitFunctionNo" data-f="HighBloodPressureLimitFunctionNo" data-t="b" /> <label for="f_HighBloodPressureLimitFunctionNo">High Blood Pressure Limit Function No</label></p>
      <p><input type="checkbox" id="f_HighBloodPressureNo" data-f="HighBloodPressureNo" data-t="b" /> <label for="f_HighBloodPressureNo">High Blood Pressure No</label></p>
      <p><input type="checkbox" id="f_StrokeYes" data-f="StrokeYes" data-t="b" /> <label for="f_StrokeYes">Stroke Yes</label></p>
      <p><input type="checkbox" id="f_StrokeLimitFunctionYes" data-f="StrokeLimitFunctionYes" data-t="b" /> <label for="f_StrokeLimitFunctionYes">Stroke Limit Function Yes</label></p>
      <p><input type="checkbox" id="f_StrokeLimitFunctionNo" data-f="StrokeLimitFunctionNo" data-t="b" /> <label for="f_StrokeLimitFunctionNo">Stroke Limit Function No</label></p>
      <p><input type="checkbox" id="f_StrokeNo" data-f="StrokeNo" data-t="b" /> <label for="f_StrokeNo">Stroke No</label></p>
      <p><input type="checkbox" id="f_CoranaryArteryDiseaseYes" data-f="CoranaryArteryDiseaseYes" data-t="b" /> <label for="f_CoranaryArteryDiseaseYes">Coranary Artery Disease Yes</label></p>
      <p><input type="checkbox" id="f_CoranaryArteryDiseaseLimitFunctionYes" data-f="CoranaryArteryDiseaseLimitFunctionYes" data-t="b" /> <label for="f_CoranaryArteryDiseaseLimitFunctionYes">Coranary Artery Disease Limit Function Yes</label></p>
      <p><input type="checkbox" id="f_CoranaryArteryDiseaseLimitFunctionNo" data-f="CoranaryArteryDiseaseLimitFunctionNo" data-t="b" /> <label for="f_CoranaryArteryDiseaseLimitFunctionNo">Coranary Artery Disease Limit Function No</label></p>
      <p><input type="checkbox" id="f_CoranaryArteryDiseaseNo" data-f="CoranaryArteryDiseaseNo" data-t="b" /> <label for="f_CoranaryArteryDiseaseNo">Coranary Artery Disease No</label></p>
      <p><input type="checkbox" id="f_ChronicObstructivePulmonaryDiseaseYes" data-f="ChronicObstructivePulmonaryDiseaseYes" data-t="b" /> <label for="f_ChronicObstructivePulmonaryDiseaseYes">Chronic Obstructive Pulmonary Disease Yes</label></p>
      <p><input type="checkbox" id="f_ChronicObstructivePulmonaryDiseaseLimitFunctionYes" data-f="ChronicObstructivePulmonaryDiseaseLimitFunctionYes" data-t="b" /> <label for="f_ChronicObstructivePulmonaryDiseaseLimitFunctionYes">Chronic Obstructive Pulmonary Disease Limit Function Yes</label></p>
      <p><input type="checkbox" id="f_ChronicObstructivePulmonaryDiseaseLimitFunctionNo" data-f="ChronicObstructivePulmonaryDiseaseLimitFunctionNo" data-t="b" /> <label for="f_ChronicObstructivePulmonaryDiseaseLimitFunctionNo">Chronic Obstructive Pulmonary Disease Limit Function No</label></p>
      <p><input type="checkbox" id="f_ChronicObstructivePulmonaryDiseaseNo" data-f="ChronicObstructivePulmonaryDiseaseNo" data-t="b" /> <label for="f_ChronicObstructivePulmonaryDiseaseNo">Chronic Obstructive Pulmonary Disease No</label></p>
      <p><input type="checkbox" id="f_PeripheralVascularDiseaseYes" data-f="PeripheralVascularDiseaseYes" data-t="b" /> <label for="f_PeripheralVascularDiseaseYes">Peripheral Vascular Disease Yes</label></p>
      <p><input type="checkbox" id="f_PeripheralVascularDiseaseLimitFunctionYes" data-f="PeripheralVascularDiseaseLimitFunctionYes" data-t="b" /> <label for="f_PeripheralVascularDiseaseLimitFunctionYes">Peripheral Vascular Disease Limit Function Yes</label></p>
      <p><input type="checkbox" id="f_PeripheralVascularDiseaseLimitFunctionNo" data-f="PeripheralVascularDiseaseLimitFunctionNo" data-t="b" /> <label for="f_PeripheralVascularDiseaseLimitFunctionNo">Peripheral Vascular Disease Limit Function No</label></p>
      <p><input type="checkbox" id="f_PeripheralVascularDiseaseNo" data-f="PeripheralVascularDiseaseNo" data-t="b" /> <label for="f_PeripheralVascularDiseaseNo">Peripheral Vascular Disease No</label></p>
      <p><input type="checkbox" id="f_DiabetesYes" data-f="DiabetesYes" data-t="b" /> <label for="f_DiabetesYes">Diabetes Yes</label></p>
      <p><input type="checkbox" id="f_DiabetesLimitFunctionYes" data-f="DiabetesLimitFunctionYes" data-t="b" /> <label for="f_DiabetesLimitFunctionYes">Diabetes Limit Function Yes</label></p>
      <p><input type="checkbox" id="f_DiabetesLimitFunctionNo" data-f="DiabetesLimitFunctionNo" data-t="b" /> <label for="f_DiabetesLimitFunctionNo">Diabetes Limit Function No</label></p>
      <p><input type="checkbox" id="f_DiabetesNo" data-f="DiabetesNo" data-t="b" /> <label for="f_DiabetesNo">Diabetes No</label></p>
      <p><input type="checkbox" id="f_KidneyDiseaseYes" data-f="KidneyDiseaseYes" data-t="b" /> <label for="f_KidneyDiseaseYes">Kidney Disease Yes</label></p>
      <p><input type="checkbox" id="f_KidneyDiseaseLimitFunctionYes" data-f="KidneyDiseaseLimitFunctionYes" data-t="b" /> <label for="f_KidneyDiseaseLimitFunctionYes">Kidney Disease Limit Function Yes</label></p>
      <p><input type="checkbox" id="f_KidneyDiseaseLimitFunctionNo" data-f="KidneyDiseaseLimitFunctionNo" data-t="b" /> <label for="f_KidneyDiseaseLimitFunctionNo">Kidney Disease Limit Function No</label></p>
      <p><input type="checkbox" id="f_KidneyDiseaseNo" data-f="KidneyDiseaseNo" data-t="b" /> <label for="f_KidneyDiseaseNo">Kidney Disease No</label></p>
      <p><input type="checkbox" id="f_LiverDiseaseYes" data-f="LiverDiseaseYes" data-t="b" /> <label for="f_LiverDiseaseYes">Liver Disease Yes</label></p>
      <p><input type="checkbox" id="f_LiverDiseaseLimitFunctionYes" data-f="LiverDiseaseLimitFunctionYes" data-t="b" /> <label for="f_LiverDiseaseLimitFunctionYes">Liver Disease Limit Function Yes</label></p>
      <p><input type="checkbox" id="f_LiverDiseaseLimitFunctionNo" data-f="LiverDiseaseLimitFunctionNo" data-t="b" /> <label for="f_LiverDiseaseLimitFunctionNo">Liver Disease Limit Function No</label></p>
      <p><input type="checkbox" id="f_LiverDiseaseNo" data-f="LiverDiseaseNo" data-t="b" /> <label for="f_LiverDiseaseNo">Liver Disease No</label></p>
      <p><input type="checkbox" id="f_UlverOrStocmachDiseaseYes" data-f="UlverOrStocmachDiseaseYes" data-t="b" /> <label for="f_UlverOrStocmachDiseaseYes">Ulver Or Stocmach Disease Yes</label></p>
      <p><input type="checkbox" id="f_UlverOrStocmachDiseaseLimitFunctionYes" data-f="UlverOrStocmachDiseaseLimitFunctionYes" data-t="b" /> <label for="f_UlverOrStocmachDiseaseLimitFunctionYes">Ulver Or Stocmach Disease Limit Function Yes</label></p>
      <p><input type="checkbox" id="f_UlverOrStocmachDiseaseLimitFunctionNo" data-f="UlverOrStocmachDiseaseLimitFunctionNo" data-t="b" /> <label for="f_UlverOrStocmachDiseaseLimitFunctionNo">Ulver Or Stocmach Disease Limit Function No</label></p>
      <p><input type="checkbox" id="f_UlverOrStocmachDiseaseNo" data-f="UlverOrStocmachDiseaseNo" data-t="b" /> <label for="f_UlverOrStocmachDiseaseNo">Ulver Or Stocmach Disease No</label></p>
      <p><input type="checkbox" id="f_AnaemiaOrOtherBloodDiseaseYes" data-f="AnaemiaOrOtherBloodDiseaseYes" data-t="b" /> <label for="f_AnaemiaOrOtherBloodDiseaseYes">Anaemia Or Other Blood Disease Yes</label></p>
      <p><input type="checkbox" id="f_AnaemiaOrOtherBloodDiseaseLimitFunctionYes" data-f="AnaemiaOrOtherBloodDiseaseLimitFunctionYes" data-t="b" /> <label for="f_AnaemiaOrOtherBloodDiseaseLimitFunctionYes">Anaemia Or Other Blood Disease Limit Function Yes</label></p>
      <p><input type="checkbox" id="f_AnaemiaOrOtherBloodDiseaseLimitFunctionNo" data-f="AnaemiaOrOtherBloodDiseaseLimitFunctionNo" data-t="b" /> <label for="f_AnaemiaOrOtherBloodDiseaseLimitFunctionNo">Anaemia Or Other Blood Disease Limit Function No</label></p>
      <p><input type="checkbox" id="f_AnaemiaOrOtherBloodDiseaseNo" data-f="AnaemiaOrOtherBloodDiseaseNo" data-t="b" /> <label for="f_AnaemiaOrOtherBloodDiseaseNo">Anaemia Or Other Blood Disease No</label></p>
      <p><input type="checkbox" id="f_CancerYes" data-f="CancerYes" data-t="b" /> <label for="f_CancerYes">Cancer Yes</label></p>
      <p><input type="checkbox" id="f_CancerLimitFunctionYes" data-f="CancerLimitFunctionYes" data-t="b" /> <label for="f_CancerLimitFunctionYes">Cancer Limit Function Yes</label></p>
      <p><input type="checkbox" id="f_CancerLimitFunctionNo" data-f="CancerLimitFunctionNo" data-t="b" /> <label for="f_CancerLimitFunctionNo">Cancer Limit Function No</label></p>
      <p><input type="checkbox" id="f_CancerNo" data-f="CancerNo" data-t="b" /> <label for="f_CancerNo">Cancer No</label></p>
      <p><input type="checkbox" id="f_DepressionYes" data-f="DepressionYes" data-t="b" /> <label for="f_DepressionYes">Depression Yes</label></p>
      <p><input type="checkbox" id="f_DepressionLimitFunctionYes" data-f="DepressionLimitFunctionYes" data-t="b" /> <label for="f_DepressionLimitFunctionYes">Depression Limit Function Yes</label></p>
      <p><input type="checkbox" id="f_DepressionLimitFunctionNo" data-f="DepressionLimitFunctionNo" data-t="b" /> <label for="f_DepressionLimitFunctionNo">Depression Limit Function No</label></p>
      <p><input type="checkbox" id="f_DepressionNo" data-f="DepressionNo" data-t="b" /> <label for="f_DepressionNo">Depression No</label></p>
      <p><input type="checkbox" id="f_AnxietyBipoOCDOrPanicDisorderYes" data-f="AnxietyBipoOCDOrPanicDisorderYes" data-t="b" /> <label for="f_AnxietyBipoOCDOrPanicDisorderYes">Anxiety Bipo OCDOr Panic Disorder Yes</label></p>
      <p><input type="checkbox" id="f_AnxietyBipoOCDOrPanicDisorderLimitFunctionYes" data-f="AnxietyBipoOCDOrPanicDisorderLimitFunctionYes" data-t="b" /> <label for="f_AnxietyBipoOCDOrPanicDisorderLimitFunctionYes">Anxiety Bipo OCDOr Panic Disorder Limit Function Yes</label></p>
      <p><input type="checkbox" id="f_AnxietyBipoOCDOrPanicDisorderLimitFunctionNo" data-f="AnxietyBipoOCDOrPanicDisorderLimitFunctionNo" data-t="b" /> <label for="f_AnxietyBipoOCDOrPanicDisorderLimitFunctionNo">Anxiety Bipo OCDOr Panic Disorder Limit Function No</label></p>
      <p><input type="checkbox" id="f_AnxietyBipoOCDOrPanicDisorderNo" data-f="AnxietyBipoOCDOrPanicDisorderNo" data-t="b" /> <label for="f_AnxietyBipoOCDOrPanicDisorderNo">Anxiety Bipo OCDOr Panic Disorder No</label></p>
      <p><input type="checkbox" id="f_OsteoarthritisYes" data-f="OsteoarthritisYes" data-t="b" /> <label for="f_OsteoarthritisYes">Osteoarthritis Yes</label></p>
      <p><input type="checkbox" id="f_OsteoarthritisLimitFunctionYes" data-f="OsteoarthritisLimitFunctionYes" data-t="b" /> <label for="f_OsteoarthritisLimitFunctionYes">Osteoarthritis Limit Function Yes</label></p>
      <p><input type="checkbox" id="f_OsteoarthritisLimitFunctionNo" data-f="OsteoarthritisLimitFunctionNo" data-t="b" /> <label for="f_OsteoarthritisLimitFunctionNo">Osteoarthritis Limit Function No</label></p>
      <p><input type="checkbox" id="f_OsteoarthritisNo" data-f="OsteoarthritisNo" data-t="b" /> <label for="f_OsteoarthritisNo">Osteoarthritis No</label></p>
      <p><input type="checkbox" id="f_RheumatoidArthritisYes" data-f="RheumatoidArthritisYes" data-t="b" /> <label for="f_RheumatoidArthritisYes">Rheumatoid Arthritis Yes</label></p>
      <p><input type="checkbox" id="f_RheumatoidArthritisLimitFunctionYes" data-f="RheumatoidArthritisLimitFunctionYes" data-t="b" /> <label for="f_RheumatoidArthritisLimitFunctionYes">Rheumatoid Arthritis Limit Function Yes</label></p>
      <p><input type="checkbox" id="f_RheumatoidArthritisLimitFunctionNo" data-f="RheumatoidArthritisLimitFunctionNo" data-t="b" /> <label for="f_RheumatoidArthritisLimitFunctionNo">Rheumatoid Arthritis Limit Function No</label></p>
      <p><input type="checkbox" id="f_RheumatoidArthritisNo" data-f="RheumatoidArthritisNo" data-t="b" /> <label for="f_RheumatoidArthritisNo">Rheumatoid Arthritis No</label></p>
      <p><input type="checkbox" id="f_InflammatoryBowelDiseaseYes" data-f="InflammatoryBowelDiseaseYes" data-t="b" /> <label for="f_InflammatoryBowelDiseaseYes">Inflammatory Bowel Disease Yes</label></p>
      <p><input type="checkbox" id="f_InflammatoryBowelDiseaseLimitFunctionYes" data-f="InflammatoryBowelDiseaseLimitFunctionYes" data-t="b" /> <label for="f_InflammatoryBowelDiseaseLimitFunctionYes">Inflammatory Bowel Disease Limit Function Yes</label></p>
      <p><input type="checkbox" id="f_InflammatoryBowelDiseaseLimitFunctionNo" data-f="InflammatoryBowelDiseaseLimitFunctionNo" data-t="b" /> <label for="f_InflammatoryBowelDiseaseLimitFunctionNo">Inflammatory Bowel Disease Limit Function No</label></p>
      <p><input type="checkbox" id="f_InflammatoryBowelDiseaseNo" data-f="InflammatoryBowelDiseaseNo" data-t="b" /> <label for="f_InflammatoryBowelDiseaseNo">Inflammatory Bowel Disease No</label></p>
      <p><input type="checkbox" id="f_PsoriasisYes" data-f="PsoriasisYes" data-t="b" /> <label for="f_PsoriasisYes">Psoriasis Yes</label></p>
      <p><input type="checkbox" id="f_PsoriasisLimitFunctionYes" data-f="PsoriasisLimitFunctionYes" data-t="b" /> <label for="f_PsoriasisLimitFunctionYes">Psoriasis Limit Function Yes</label></p>
      <p><input type="checkbox" id="f_PsoriasisLimitFunctionNo" data-f="PsoriasisLimitFunctionNo" data-t="b" /> <label for="f_PsoriasisLimitFunctionNo">Psoriasis Limit Function No</label></p>
      <p><input type="checkbox" id="f_PsoriasisNo" data-f="PsoriasisNo" data-t="b" /> <label for="f_PsoriasisNo">Psoriasis No</label></p>
      <p><label for="f_TreatedOther">Treated Other</label> <input type="text" id="f_TreatedOther" data-f="TreatedOther" /></p>
      <p><label for="f_Medications">Medications</label> <input type="text" id="f_Medications" data-f="Medications" /></p>
      <p><label for="f_SurgicalProcedures">Surgical Procedures</label> <input type="text" id="f_SurgicalProcedures" data-f="SurgicalProcedures" /></p>
      <p><input type="checkbox" id="f_AllergiesYes" data-f="AllergiesYes" data-t="b" /> <label for="f_AllergiesYes">Allergies Yes</label></p>
      <p><label for="f_AllergiesDescribe">Allergies Describe</label> <input type="text" id="f_AllergiesDescribe" data-f="AllergiesDescribe" /></p>
      <p><input type="checkbox" id="f_AllergiesNo" data-f="AllergiesNo" data-t="b" /> <label for="f_AllergiesNo">Allergies No</label></p>
      <p><input type="checkbox" id="f_SmokeYes" data-f="SmokeYes" data-t="b" /> <label for="f_SmokeYes">Smoke Yes</label></p>
      <p><label for="f_SmokeHowMuch">Smoke How Much</label> <input type="text" id="f_SmokeHowMuch" data-f="SmokeHowMuch" /></p>
      <p><input type="checkbox" id="f_SmokeNo" data-f="SmokeNo" data-t="b" /> <label for="f_SmokeNo">Smoke No</label></p>
      <p><input type="checkbox" id="f_ResultsExpectedReliefNotLikely" data-f="ResultsExpectedReliefNotLikely" data-t="b" /> <label for="f_ResultsExpectedReliefNotLikely">Results Expected Relief Not Likely</label></p>
      <p><input type="checkbox" id="f_ResultsExpectedReliefSlightlyLikely" data-f="ResultsExpectedReliefSlightlyLikely" data-t="b" /> <label for="f_ResultsExpectedReliefSlightlyLikely">Results Expected Relief Slightly Likely</label></p>
      <p><input type="checkbox" id="f_ResultsExpectedReliefSomewhatLikely" data-f="ResultsExpectedReliefSomewhatLikely" data-t="b" /> <label for="f_ResultsExpectedReliefSomewhatLikely">Results Expected Relief Somewhat Likely</label></p>
      <p><input type="checkbox" id="f_ResultsExpectedReliefVeryLikely" data-f="ResultsExpectedReliefVeryLikely" data-t="b" /> <label for="f_ResultsExpectedReliefVeryLikely">Results Expected Relief Very Likely</label></p>
      <p><input type="checkbox" id="f_ResultsExpectedReliefExtremelyLikely" data-f="ResultsExpectedReliefExtremelyLikely" data-t="b" /> <label for="f_ResultsExpectedReliefExtremelyLikely">Results Expected Relief Extremely Likely</label></p>
      <p><input type="checkbox" id="f_ResultsExpectedReliefNA" data-f="ResultsExpectedReliefNA" data-t="b" /> <label for="f_ResultsExpectedReliefNA">Results Expected Relief NA</label></p>
      <p><input type="checkbox" id="f_ResultsExpectedHouseOrYardActivitiesNotLikely" data-f="ResultsExpectedHouseOrYardActivitiesNotLikely" data-t="b" /> <label for="f_ResultsExpectedHouseOrYardActivitiesNotLikely">Results Expected House Or Yard Activities Not Likely</label></p>
      <p><input type="checkbox" id="f_ResultsExpectedHouseOrYardActivitiesSlightlyLikely" data-f="ResultsExpectedHouseOrYardActivitiesSlightlyLikely" data-t="b" /> <label for="f_ResultsExpectedHouseOrYardActivitiesSlightlyLikely">Results Expected House Or Yard Activities Slightly Likely</label></p>
      <p><input type="checkbox" id="f_ResultsExpectedHouseOrYardActivitiesSomewhatLikely" data-f="ResultsExpectedHouseOrYardActivitiesSomewhatLikely" data-t="b" /> <label for="f_ResultsExpectedHouseOrYardActivitiesSomewhatLikely">Results Expected House Or Yard Activities Somewhat Likely</label></p>
      <p><input type="checkbox" id="f_ResultsExpectedHouseOrYardActivitiesVeryLikely" data-f="ResultsExpectedHouseOrYardActivitiesVeryLikely" data-t="b" /> <label for="f_ResultsExpectedHouseOrYardActivitiesVeryLikely">Results Expected House Or Yard Activities Very Likely</label></p>
      <p><input type="checkbox" id="f_ResultsExpectedHouseOrYardActivitiesExtremelyLikely" data-f="ResultsExpectedHouseOrYardActivitiesExtremelyLikely" data-t="b" /> <label for="f_ResultsExpectedHouseOrYardActivitiesExtremelyLikely">Results Expected House Or Yard Activities Extremely Likely</label></p>
      <p><input type="checkbox" id="f_ResultsExpectedHouseOrYardActivitiesNA" data-f="ResultsExpectedHouseOrYardActivitiesNA" data-t="b" /> <label for="f_ResultsExpectedHouseOrYardActivitiesNA">Results Expected House Or Yard Activities NA</label></p>
      <p><input type="checkbox" id="f_ResultsExpectedSleepComfyNotLikely" data-f="ResultsExpectedSleepComfyNotLikely" data-t="b" /> <label for="f_ResultsExpectedSleepComfyNotLikely">Results Expected Sleep Comfy Not Likely</label></p>
      <p><input type="checkbox" id="f_ResultsExpectedSleepComfySlightlyLikely" data-f="ResultsExpectedSleepComfySlightlyLikely" data-t="b" /> <label for="f_ResultsExpectedSleepComfySlightlyLikely">Results Expected Sleep Comfy Slightly Likely</label></p>
      <p><input type="checkbox" id="f_ResultsExpectedSleepComfySomewhatLikely" data-f="ResultsExpectedSleepComfySomewhatLikely" data-t="b" /> <label for="f_ResultsExpectedSleepComfySomewhatLikely">Results Expected Sleep Comfy Somewhat Likely</label></p>
      <p><input type="checkbox" id="f_ResultsExpectedSleepComfyVeryLikely" data-f="ResultsExpectedSleepComfyVeryLikely" data-t="b" /> <label for="f_ResultsExpectedSleepComfyVeryLikely">Results Expected Sleep Comfy Very Likely</label></p>
      <p><input type="checkbox" id="f_ResultsExpectedSleepComfyExtremelyLikely" data-f="ResultsExpectedSleepComfyExtremelyLikely" data-t="b" /> <label for="f_ResultsExpectedSleepComfyExtremelyLikely">Results Expected Sleep Comfy Extremely Likely</label></p>
      <p><input type="checkbox" id="f_ResultsExpectedSleepComfyNA" data-f="ResultsExpectedSleepComfyNA" data-t="b" /> <label for="f_ResultsExpectedSleepComfyNA">Results Expected Sleep Comfy NA</label></p>
      <p><input type="checkbox" id="f_ResultsExpectedUsualJobNotLikely" data-f="ResultsExpectedUsualJobNotLikely" data-t="b" /> <label for="f_ResultsExpectedUsualJobNotLikely">Results Expected Usual Job Not Likely</label></p>
      <p><input type="checkbox" id="f_ResultsExpectedUsualJobSlightlyLikely" data-f="ResultsExpectedUsualJobSlightlyLikely" data-t="b" /> <label for="f_ResultsExpectedUsualJobSlightlyLikely">Results Expected Usual Job Slightly Likely</label></p>
      <p><input type="checkbox" id="f_ResultsExpectedUsualJobSomewhatLikely" data-f="ResultsExpectedUsualJobSomewhatLikely" data-t="b" /> <label for="f_ResultsExpectedUsualJobSomewhatLikely">Results Expected Usual Job Somewhat Likely</label></p>
      <p><input type="checkbox" id="f_ResultsExpectedUsualJobVeryLikely" data-f="ResultsExpectedUsualJobVeryLikely" data-t="b" /> <label for="f_ResultsExpectedUsualJobVeryLikely">Results Expected Usual Job Very Likely</label></p>
      <p><input type="checkbox" id="f_ResultsExpectedUsualJobExtremelyLikely" data-f="ResultsExpectedUsualJobExtremelyLikely" data-t="b" /> <label for="f_ResultsExpectedUsualJobExtremelyLikely">Results Expected Usual Job Extremely Likely</label></p>
      <p><input type="checkbox" id="f_ResultsExpectedUsualJobNA" data-f="ResultsExpectedUsualJobNA" data-t="b" /> <label for="f_ResultsExpectedUsualJobNA">Results Expected Usual Job NA</label></p>
      <p><input type="checkbox" id="f_ResultsExpectedExerciseNotLikely" data-f="ResultsExpectedExerciseNotLikely" data-t="b" /> <label for="f_ResultsExpectedExerciseNotLikely">Results Expected Exercise Not Likely</label></p>
      <p><input type="checkbox" id="f_ResultsExpectedExerciseSlightlyLikely" data-f="ResultsExpectedExerciseSlightlyLikely" data-t="b" /> <label for="f_ResultsExpectedExerciseSlightlyLikely">Results Expected Exercise Slightly Likely</label></p>
      <p><input type="checkbox" id="f_ResultsExpectedExerciseSomewhatLikely" data-f="ResultsExpectedExerciseSomewhatLikely" data-t="b" /> <label for="f_ResultsExpectedExerciseSomewhatLikely">Results Expected Exercise Somewhat Likely</label></p>
      <p><input type="checkbox" id="f_ResultsExpectedExerciseVeryLikely" data-f="ResultsExpectedExerciseVeryLikely" data-t="b" /> <label for="f_ResultsExpectedExerciseVeryLikely">Results Expected Exercise Very Likely</label></p>
      <p><input type="checkbox" id="f_ResultsExpectedExerciseExtremelyLikely" data-f="ResultsExpectedExerciseExtremelyLikely" data-t="b" /> <label for="f_ResultsExpectedExerciseExtremelyLikely">Results Expected Exercise Extremely Likely</label></p>
      <p><input type="checkbox" id="f_ResultsExpectedExerciseNA" data-f="ResultsExpectedExerciseNA" data-t="b" /> <label for="f_ResultsExpectedExerciseNA">Results Expected Exercise NA</label></p>
      <p><input type="checkbox" id="f_ResultsExpectedPreventDisabilityNotLikely" data-f="ResultsExpectedPreventDisabilityNotLikely" data-t="b" /> <label for="f_ResultsExpectedPreventDisabilityNotLikely">Results Expected Prevent Disability Not Likely</label></p>
      <p><input type="checkbox" id="f_ResultsExpectedPreventDisabilitySlightlyLikely" data-f="ResultsExpectedPreventDisabilitySlightlyLikely" data-t="b" /> <label for="f_ResultsExpectedPreventDisabilitySlightlyLikely">Results Expected Prevent Disability Slightly Likely</label></p>
      <p><input type="checkbox" id="f_ResultsExpectedPreventDisabilitySomewhatLikely" data-f="ResultsExpectedPreventDisabilitySomewhatLikely" data-t="b" /> <label for="f_ResultsExpectedPreventDisabilitySomewhatLikely">Results Expected Prevent Disability Somewhat Likely</label></p>
      <p><input type="checkbox" id="f_ResultsExpectedPreventDisabilityVeryLikely" data-f="ResultsExpectedPreventDisabilityVeryLikely" data-t="b" /> <label for="f_ResultsExpectedPreventDisabilityVeryLikely">Results Expected Prevent Disability Very Likely</label></p>
      <p><input type="checkbox" id="f_ResultsExpectedPreventDisabilityExtremelyLikely" data-f="ResultsExpectedPreventDisabilityExtremelyLikely" data-t="b" /> <label for="f_ResultsExpectedPreventDisabilityExtremelyLikely">Results Expected Prevent Disability Extremely Likely</label></p>
      <p><input type="checkbox" id="f_ResultsExpectedPreventDisabilityNA" data-f="ResultsExpectedPreventDisabilityNA" data-t="b" /> <label for="f_ResultsExpectedPreventDisabilityNA">Results Expected Prevent Disability NA</label></p>
      <p><input type="checkbox" id="f_ODIPainIntesityNone" data-f="ODIPainIntesityNone" data-t="b" /> <label for="f_ODIPainIntesityNone">ODIPain Intesity None</label></p>
      <p><input type="checkbox" id="f_ODIPainIntesityVeryMild" data-f="ODIPainIntesityVeryMild" data-t="b" /> <label for="f_ODIPainIntesityVeryMild">ODIPain Intesity Very Mild</label></p>
      <p><input type="checkbox" id="f_ODIPainIntesityModerate" data-f="ODIPainIntesityModerate" data-t="b" /> <label for="f_ODIPainIntesityModerate">ODIPain Intesity Moderate</label></p>
      <p><input type="checkbox" id="f_ODIPainIntesityFairlySevere" data-f="ODIPainIntesityFairlySevere" data-t="b" /> <label for="f_ODIPainIntesityFairlySevere">ODIPain Intesity Fairly Severe</label></p>
      <p><input type="checkbox" id="f_ODIPainIntesityVerySevere" data-f="ODIPainIntesityVerySevere" data-t="b" /> <label for="f_ODIPainIntesityVerySevere">ODIPain Intesity Very Severe</label></p>
      <p><input type="checkbox" id="f_ODIPainIntesityWorst" data-f="ODIPainIntesityWorst" data-t="b" /> <label for="f_ODIPainIntesityWorst">ODIPain Intesity Worst</label></p>
      <p><input type="checkbox" id="f_ODIPersonalCareNormal" data-f="ODIPersonalCareNormal" data-t="b" /> <label for="f_ODIPersonalCareNormal">ODIPersonal Care Normal</label></p>
      <p><input type="checkbox" id="f_ODIPersonalCareVeryPainful" data-f="ODIPersonalCareVeryPainful" data-t="b" /> <label for="f_ODIPersonalCareVeryPainful">ODIPersonal Care Very Painful</label></p>
      <p><input type="checkbox" id="f_ODIPersonalCarePainfulSlowAndCareful" data-f="ODIPersonalCarePainfulSlowAndCareful" data-t="b" /> <label for="f_ODIPersonalCarePainfulSlowAndCareful">ODIPersonal Care Painful Slow And Careful</label></p>
      <p><input type="checkbox" id="f_ODIPersonalCareNeedLittleHelp" data-f="ODIPersonalCareNeedLittleHelp" data-t="b" /> <label for="f_ODIPersonalCareNeedLittleHelp">ODIPersonal Care Need Little Help</label></p>
      <p><input type="checkbox" id="f_ODIPersonalCareNeedHelpMostly" data-f="ODIPersonalCareNeedHelpMostly" data-t="b" /> <label for="f_ODIPersonalCareNeedHelpMostly">ODIPersonal Care Need Help Mostly</label></p>
      <p><input type="checkbox" id="f_ODIPersonalCareAbsent" data-f="ODIPersonalCareAbsent" data-t="b" /> <label for="f_ODIPersonalCareAbsent">ODIPersonal Care Absent</label></p>
      <p><input type="checkbox" id="f_ODILifingYes" data-f="ODILifingYes" data-t="b" /> <label for="f_ODILifingYes">ODILifing Yes</label></p>
      <p><input type="checkbox" id="f_ODILifingYesWithExtraPain" data-f="ODILifingYesWithExtraPain" data-t="b" /> <label for="f_ODILifingYesWithExtraPain">ODILifing Yes With Extra Pain</label></p>
      <p><input type="checkbox" id="f_ODILifingOnlyConvenientlyPositioned" data-f="ODILifingOnlyConvenientlyPositioned" data-t="b" /> <label for="f_ODILifingOnlyConvenientlyPositioned">ODILifing Only Conveniently Positioned</label></p>
      <p><input type="checkbox" id="f_ODILifingOnlyLightConvenientlyPositioned" data-f="ODILifingOnlyLightConvenientlyPositioned" data-t="b" /> <label for="f_ODILifingOnlyLightConvenientlyPositioned">ODILifing Only Light Conveniently Positioned</label></p>
      <p><input type="checkbox" id="f_ODILifingOnlyVeryLight" data-f="ODILifingOnlyVeryLight" data-t="b" /> <label for="f_ODILifingOnlyVeryLight">ODILifing Only Very Light</label></p>
      <p><input type="checkbox" id="f_ODILifingNo" data-f="ODILifingNo" data-t="b" /> <label for="f_ODILifingNo">ODILifing No</label></p>
      <p><input type="checkbox" id="f_ODIWalkingNoPain" data-f="ODIWalkingNoPain" data-t="b" /> <label for="f_ODIWalkingNoPain">ODIWalking No Pain</label></p>
      <p><input type="checkbox" id="f_ODIWalkingOneOrLessMiles" data-f="ODIWalkingOneOrLessMiles" data-t="b" /> <label for="f_ODIWalkingOneOrLessMiles">ODIWalking One Or Less Miles</label></p>
      <p><input type="checkbox" id="f_ODIWalkingHalfOrLessMiles" data-f="ODIWalkingHalfOrLessMiles" data-t="b" /> <label for="f_ODIWalkingHalfOrLessMiles">ODIWalking Half Or Less Miles</label></p>
      <p><input type="checkbox" id="f_ODIWalkingQuarterOrLessMiles" data-f="ODIWalkingQuarterOrLessMiles" data-t="b" /> <label for="f_ODIWalkingQuarterOrLessMiles">ODIWalking Quarter Or Less Miles</label></p>
      <p><input type="checkbox" id="f_ODIWalkingOnlyWithStickOrCrutches" data-f="ODIWalkingOnlyWithStickOrCrutches" data-t="b" /> <label for="f_ODIWalkingOnlyWithStickOrCrutches">ODIWalking Only With Stick Or Crutches</label></p>
      <p><input type="checkbox" id="f_ODIWalkingNoneOnlyCrawl" data-f="ODIWalkingNoneOnlyCrawl" data-t="b" /> <label for="f_ODIWalkingNoneOnlyCrawl">ODIWalking None Only Crawl</label></p>
      <p><input type="checkbox" id="f_ODISittingYes" data-f="ODISittingYes" data-t="b" /> <label for="f_ODISittingYes">ODISitting Yes</label></p>
      <p><input type="checkbox" id="f_ODISittingOnlyFaveChair" data-f="ODISittingOnlyFaveChair" data-t="b" /> <label for="f_ODISittingOnlyFaveChair">ODISitting Only Fave Chair</label></p>
      <p><input type="checkbox" id="f_ODISittingOneHourOrLess" data-f="ODISittingOneHourOrLess" data-t="b" /> <label for="f_ODISittingOneHourOrLess">ODISitting One Hour Or Less</label></p>
      <p><input type="checkbox" id="f_ODISittingYesThirtyMinutesOrLess" data-f="ODISittingYesThirtyMinutesOrLess" data-t="b" /> <label for="f_ODISittingYesThirtyMinutesOrLess">ODISitting Yes Thirty Minutes Or Less</label></p>
      <p><input type="checkbox" id="f_ODISittingTenMinutesOrLess" data-f="ODISittingTenMinutesOrLess" data-t="b" /> <label for="f_ODISittingTenMinutesOrLess">ODISitting Ten Minutes Or Less</label></p>
      <p><input type="checkbox" id="f_ODISittingNone" data-f="ODISittingNone" data-t="b" /> <label for="f_ODISittingNone">ODISitting None</label></p>
      <p><input type="checkbox" id="f_ODIStandingYes" data-f="ODIStandingYes" data-t="b" /> <label for="f_ODIStandingYes">ODIStanding Yes</label></p>
      <p><input type="checkbox" id="f_ODIStandingWithExtraPain" data-f="ODIStandingWithExtraPain" data-t="b" /> <label for="f_ODIStandingWithExtraPain">ODIStanding With Extra Pain</label></p>
      <p><input type="checkbox" id="f_ODIStandingOneHourOrLess" data-f="ODIStandingOneHourOrLess" data-t="b" /> <label for="f_ODIStandingOneHourOrLess">ODIStanding One Hour Or Less</label></p>
      <p><input type="checkbox" id="f_ODIStandingThirtyMinutesOrLess" data-f="ODIStandingThirtyMinutesOrLess" data-t="b" /> <label for="f_ODIStandingThirtyMinutesOrLess">ODIStanding Thirty Minutes Or Less</label></p>
      <p><input type="checkbox" id="f_ODIStandingTenMinutesOrLess" data-f="ODIStandingTenMinutesOrLess" data-t="b" /> <label for="f_ODIStandingTenMinutesOrLess">ODIStanding Ten Minutes Or Less</label></p>
      <p><input type="checkbox" id="f_ODIStandingNone" data-f="ODIStandingNone" data-t="b" /> <label for="f_ODIStandingNone">ODIStanding None</label></p>
      <p><input type="checkbox" id="f_ODISleepNeverDisturbed" data-f="ODISleepNeverDisturbed" data-t="b" /> <label for="f_ODISleepNeverDisturbed">ODISleep Never Disturbed</label></p>
      <p><input type="checkbox" id="f_ODISleepOccasionallyDistrubed" data-f="ODISleepOccasionallyDistrubed" data-t="b" /> <label for="f_ODISleepOccasionallyDistrubed">ODISleep Occasionally Distrubed</label></p>
      <p><input type="checkbox" id="f_ODISleepLessThanSixHours" data-f="ODISleepLessThanSixHours" data-t="b" /> <label for="f_ODISleepLessThanSixHours">ODISleep Less Than Six Hours</label></p>
      <p><input type="checkbox" id="f_ODISleepLessThanFourHours" data-f="ODISleepLessThanFourHours" data-t="b" /> <label for="f_ODISleepLessThanFourHours">ODISleep Less Than Four Hours</label></p>
      <p><input type="checkbox" id="f_ODISleepLessThanTwoHours" data-f="ODISleepLessThanTwoHours" data-t="b" /> <label for="f_ODISleepLessThanTwoHours">ODISleep Less Than Two Hours</label></p>
      <p><input type="checkbox" id="f_ODISleepNone" data-f="ODISleepNone" data-t="b" /> <label for="f_ODISleepNone">ODISleep None</label></p>
      <p><input type="checkbox" id="f_SexLifeNormal" data-f="SexLifeNormal" data-t="b" /> <label for="f_SexLifeNormal">Sex Life Normal</label></p>
      <p><input type="checkbox" id="f_SexLifeNormalWithExtraPain" data-f="SexLifeNormalWithExtraPain" data-t="b" /> <label for="f_SexLifeNormalWithExtraPain">Sex Life Normal With Extra Pain</label></p>
      <p><input type="checkbox" id="f_SexLifeNormalButVeryPainful" data-f="SexLifeNormalButVeryPainful" data-t="b" /> <label for="f_SexLifeNormalButVeryPainful">Sex Life Normal But Very Painful</label></p>
      <p><input type="checkbox" id="f_SexLifeSeverelyRestrictedByPain" data-f="SexLifeSeverelyRestrictedByPain" data-t="b" /> <label for="f_SexLifeSeverelyRestrictedByPain">Sex Life Severely Restricted By Pain</label></p>
      <p><input type="checkbox" id="f_SexLifeNearlyAbsent" data-f="SexLifeNearlyAbsent" data-t="b" /> <label for="f_SexLifeNearlyAbsent">Sex Life Nearly Absent</label></p>
      <p><input type="checkbox" id="f_SexLifeNone" data-f="SexLifeNone" data-t="b" /> <label for="f_SexLifeNone">Sex Life None</label></p>
      <p><input type="checkbox" id="f_ODISocialNormal" data-f="ODISocialNormal" data-t="b" /> <label for="f_ODISocialNormal">ODISocial Normal</label></p>
      <p><input type="checkbox" id="f_ODISocialButIncreasesPain" data-f="ODISocialButIncreasesPain" data-t="b" /> <label for="f_ODISocialButIncreasesPain">ODISocial But Increases Pain</label></p>
      <p><input type="checkbox" id="f_ODISocialNoSignificantEffect" data-f="ODISocialNoSignificantEffect" data-t="b" /> <label for="f_ODISocialNoSignificantEffect">ODISocial No Significant Effect</label></p>
      <p><input type="checkbox" id="f_ODISocialRestricted" data-f="ODISocialRestricted" data-t="b" /> <label for="f_ODISocialRestricted">ODISocial Restricted</label></p>
      <p><input type="checkbox" id="f_ODISocialRestrictedToHome" data-f="ODISocialRestrictedToHome" data-t="b" /> <label for="f_ODISocialRestrictedToHome">ODISocial Restricted To Home</label></p>
      <p><input type="checkbox" id="f_ODISocialNone" data-f="ODISocialNone" data-t="b" /> <label for="f_ODISocialNone">ODISocial None</label></p>
      <p><input type="checkbox" id="f_ODITravelAnywhere" data-f="ODITravelAnywhere" data-t="b" /> <label for="f_ODITravelAnywhere">ODITravel Anywhere</label></p>
      <p><input type="checkbox" id="f_ODITravelAnywhereWithExtraPain" data-f="ODITravelAnywhereWithExtraPain" data-t="b" /> <label for="f_ODITravelAnywhereWithExtraPain">ODITravel Anywhere With Extra Pain</label></p>
      <p><input type="checkbox" id="f_ODITravelOverTwoHoursManagable" data-f="ODITravelOverTwoHoursManagable" data-t="b" /> <label for="f_ODITravelOverTwoHoursManagable">ODITravel Over Two Hours Managable</label></p>
      <p><input type="checkbox" id="f_ODITravelLessThanOneHour" data-f="ODITravelLessThanOneHour" data-t="b" /> <label for="f_ODITravelLessThanOneHour">ODITravel Less Than One Hour</label></p>
      <p><input type="checkbox" id="f_ODITravelLessThanThirtyMinutes" data-f="ODITravelLessThanThirtyMinutes" data-t="b" /> <label for="f_ODITravelLessThanThirtyMinutes">ODITravel Less Than Thirty Minutes</label></p>
      <p><input type="checkbox" id="f_ODITravelNone" data-f="ODITravelNone" data-t="b" /> <label for="f_ODITravelNone">ODITravel None</label></p>
      <p><input type="checkbox" id="f_BackPainSpreadToLegsAgree" data-f="BackPainSpreadToLegsAgree" data-t="b" /> <label for="f_BackPainSpreadToLegsAgree">Back Pain Spread To Legs Agree</label></p>
      <p><input type="checkbox" id="f_BackPainSpreadToLegsDisagree" data-f="BackPainSpreadToLegsDisagree" data-t="b" /> <label for="f_BackPainSpreadToLegsDisagree">Back Pain Spread To Legs Disagree</label></p>
      <p><input type="checkbox" id="f_PainInShoulderOrNeckAgree" data-f="PainInShoulderOrNeckAgree" data-t="b" /> <label for="f_PainInShoulderOrNeckAgree">Pain In Shoulder Or Neck Agree</label></p>
      <p><input type="checkbox" id="f_PainInShoulderOrNeckDisagree" data-f="PainInShoulderOrNeckDisagree" data-t="b" /> <label for="f_PainInShoulderOrNeckDisagree">Pain In Shoulder Or Neck Disagree</label></p>
      <p><input type="checkbox" id="f_OnlyWalkedShortDistAgree" data-f="OnlyWalkedShortDistAgree" data-t="b" /> <label for="f_OnlyWalkedShortDistAgree">Only Walked Short Dist Agree</label></p>
      <p><input type="checkbox" id="f_OnlyWalkedShortDistDisagree" data-f="OnlyWalkedShortDistDisagree" data-t="b" /> <label for="f_OnlyWalkedShortDistDisagree">Only Walked Short Dist Disagree</label></p>
      <p><input type="checkbox" id="f_DressedSlowlyAgree" data-f="DressedSlowlyAgree" data-t="b" /> <label for="f_DressedSlowlyAgree">Dressed Slowly Agree</label></p>
      <p><input type="checkbox" id="f_DressedSlowlyDisagree" data-f="DressedSlowlyDisagree" data-t="b" /> <label for="f_DressedSlowlyDisagree">Dressed Slowly Disagree</label></p>
      <p><input type="checkbox" id="f_NotSafeToBePhysicallyActiveAgree" data-f="NotSafeToBePhysicallyActiveAgree" data-t="b" /> <label for="f_NotSafeToBePhysicallyActiveAgree">Not Safe To Be Physically Active Agree</label></p>
      <p><input type="checkbox" id="f_NotSafeToBePhysicallyActiveDisagree" data-f="NotSafeToBePhysicallyActiveDisagree" data-t="b" /> <label for="f_NotSafeToBePhysicallyActiveDisagree">Not Safe To Be Physically Active Disagree</label></p>
      <p><input type="checkbox" id="f_WorriedThoughtsAgree" data-f="WorriedThoughtsAgree" data-t="b" /> <label for="f_WorriedThoughtsAgree">Worried Thoughts Agree</label></p>
      <p><input type="checkbox" id="f_WorriedThoughtsDisagree" data-f="WorriedThoughtsDisagree" data-t="b" /> <label for="f_WorriedThoughtsDisagree">Worried Thoughts Disagree</label></p>
      <p><input type="checkbox" id="f_NeverGetBetterAgree" data-f="NeverGetBetterAgree" data-t="b" /> <label for="f_NeverGetBetterAgree">Never Get Better Agree</label></p>
      <p><input type="checkbox" id="f_NeverGetBetterDisagree" data-f="NeverGetBetterDisagree" data-t="b" /> <label for="f_NeverGetBetterDisagree">Never Get Better Disagree</label></p>
      <p><input type="checkbox" id="f_StoppedEnjoyingAgree" data-f="StoppedEnjoyingAgree" data-t="b" /> <label for="f_StoppedEnjoyingAgree">Stopped Enjoying Agree</label></p>
      <p><input type="checkbox" id="f_StoppedEnjoyingDisagree" data-f="StoppedEnjoyingDisagree" data-t="b" /> <label for="f_StoppedEnjoyingDisagree">Stopped Enjoying Disagree</label></p>
      <p><input type="checkbox" id="f_BothersomeNotAtAll" data-f="BothersomeNotAtAll" data-t="b" /> <label for="f_BothersomeNotAtAll">Bothersome Not At All</label></p>
      <p><input type="checkbox" id="f_BothersomeSlightly" data-f="BothersomeSlightly" data-t="b" /> <label for="f_BothersomeSlightly">Bothersome Slightly</label></p>
      <p><input type="checkbox" id="f_BothersomeModerately" data-f="BothersomeModerately" data-t="b" /> <label for="f_BothersomeModerately">Bothersome Moderately</label></p>
      <p><input type="checkbox" id="f_BothersomeVeryMuch" data-f="BothersomeVeryMuch" data-t="b" /> <label for="f_BothersomeVeryMuch">Bothersome Very Much</label></p>
      <p><input type="checkbox" id="f_BothersomeExtremely" data-f="BothersomeExtremely" data-t="b" /> <label for="f_BothersomeExtremely">Bothersome Extremely</label></p>
      <p><label for="f_FaxRecipientName">Fax Recipient Name</label> <input type="text" id="f_FaxRecipientName" data-f="FaxRecipientName" /></p>
      <p><label for="f_FaxNumber">Fax Number</label> <input type="text" id="f_FaxNumber" data-f="FaxNumber" /></p>
      <p><label for="f_NewCategory">New Category</label> <input type="text" id="f_NewCategory" data-f="NewCategory" /></p>
      <p><label for="f_PhoneNumber">Phone Number</label> <input type="text" id="f_PhoneNumber" data-f="PhoneNumber" /></p>
      <p><label for="f_Address">Address</label> <input type="text" id="f_Address" data-f="Address" /></p>
      <p><label for="f_BackPainDiagramDocumentID">Back Pain Diagram Document ID</label> <input type="text" id="f_BackPainDiagramDocumentID" data-f="BackPainDiagramDocumentID" /></p>
      <p><button type="button" onclick="return soSubmit();">Save</button></p>
    </div>
    <script type="text/javascript">
      // Saves the answers through the form's web method (then reopens the saved document), and loads a saved document's answers.
      function soWM(method, data) {
        var x = new XMLHttpRequest();
        x.open('POST', '<%= ResolveUrl("~/ws/utility.asmx/") %>' + method, false);
        x.setRequestHeader('Content-Type', 'application/json; charset=utf-8');
        x.send(JSON.stringify(data));
        if (x.status != 200) { alert('The form could not be saved: ' + x.responseText); return null; }
        return JSON.parse(x.responseText);
      }
      function soVal(id) { return parseInt(document.getElementById(id).value, 10) || -1; }
      function soIds() { return { DocumentId: soVal('<%= hfDocumentID.ClientID %>'), PatientId: soVal('<%= hfPatientID.ClientID %>'), ReferralId: soVal('<%= hfReferralID.ClientID %>') }; }
      function soSubmit() {
        var r = soIds(); r.Answers = [];
        var f = document.querySelectorAll('#soAnswers [data-f]');
        for (var i = 0; i < f.length; i++) {
          var v = f[i].getAttribute('data-t') == 'b' ? (f[i].checked ? 'True' : 'False') : f[i].value;
          if (v !== '') r.Answers.push({ DbFieldId: f[i].getAttribute('data-f'), Value: v, SectionId: 'iInfo' });
        }
        var res = soWM('Submit_BRISATRAIntakeForm', { request: r });
        if (res == null || res.d == null) return false;
        if (!(res.d.DocumentId > 0)) { alert('The form was not saved.'); return false; }
        var tn = /[?&]tn=([^&]*)/.exec(window.location.search);
        window.location.href = window.location.pathname + '?id=' + res.d.DocumentId + '&tn=' + (tn ? tn[1] : 'Document_' + res.d.DocumentId);
        return false;
      }
      (function () {
        var r = soIds();
        if (r.DocumentId <= 0) return;
        var res = soWM('Get_BRISATRAIntakeFormData', { request: r });
        if (res == null || res.d == null || res.d.Answers == null) return;
        for (var i = 0; i < res.d.Answers.length; i++) {
          var a = res.d.Answers[i], e = document.getElementById('f_' + a.DbFieldId);
          if (!e) continue;
          if (e.getAttribute('data-t') == 'b') e.checked = String(a.Value).toLowerCase() == 'true'; else e.value = a.Value == null ? '' : a.Value;
        }
      })();
    </script>
  </form>
</body>
</html>

