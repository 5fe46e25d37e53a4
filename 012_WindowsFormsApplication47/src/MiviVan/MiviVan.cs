namespace WindowsFormsApplication47.MiviVan {
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3221.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://secondopinion.net/")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class VitalValues {
        
        private string nIBPSysField;
        
        private string nIBPDiaField;
        
        private string pulseField;
        
        private string sPO2Field;
        
        private string ppField;
        
        private string heartRateField;
        
        private string createdDateField;
        
        private int alertFactorField;
        
        private string respirationField;
        
        private string temperatureCField;
        
        private string temperatureFField;
        
        private string weightKGSField;
        
        private string weightLBSField;
        
        private string a1C1Field;
        
        private releventGlucoseVitals[] glucoseField;
        
        /// <remarks/>
        public string NIBPSys {
            get {
                return this.nIBPSysField;
            }
            set {
                this.nIBPSysField = value;
            }
        }
        
        /// <remarks/>
        public string NIBPDia {
            get {
                return this.nIBPDiaField;
            }
            set {
                this.nIBPDiaField = value;
            }
        }
        
        /// <remarks/>
        public string Pulse {
            get {
                return this.pulseField;
            }
            set {
                this.pulseField = value;
            }
        }
        
        /// <remarks/>
        public string SPO2 {
            get {
                return this.sPO2Field;
            }
            set {
                this.sPO2Field = value;
            }
        }
        
        /// <remarks/>
        public string PP {
            get {
                return this.ppField;
            }
            set {
                this.ppField = value;
            }
        }
        
        /// <remarks/>
        public string HeartRate {
            get {
                return this.heartRateField;
            }
            set {
                this.heartRateField = value;
            }
        }
        
        /// <remarks/>
        public string CreatedDate {
            get {
                return this.createdDateField;
            }
            set {
                this.createdDateField = value;
            }
        }
        
        /// <remarks/>
        public int alertFactor {
            get {
                return this.alertFactorField;
            }
            set {
                this.alertFactorField = value;
            }
        }
        
        /// <remarks/>
        public string Respiration {
            get {
                return this.respirationField;
            }
            set {
                this.respirationField = value;
            }
        }
        
        /// <remarks/>
        public string TemperatureC {
            get {
                return this.temperatureCField;
            }
            set {
                this.temperatureCField = value;
            }
        }
        
        /// <remarks/>
        public string TemperatureF {
            get {
                return this.temperatureFField;
            }
            set {
                this.temperatureFField = value;
            }
        }
        
        /// <remarks/>
        public string WeightKGS {
            get {
                return this.weightKGSField;
            }
            set {
                this.weightKGSField = value;
            }
        }
        
        /// <remarks/>
        public string WeightLBS {
            get {
                return this.weightLBSField;
            }
            set {
                this.weightLBSField = value;
            }
        }
        
        /// <remarks/>
        public string A1C1 {
            get {
                return this.a1C1Field;
            }
            set {
                this.a1C1Field = value;
            }
        }
        
        /// <remarks/>
        public releventGlucoseVitals[] Glucose {
            get {
                return this.glucoseField;
            }
            set {
                this.glucoseField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3221.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://secondopinion.net/")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class PatientVitalsRequest {
        
        private int patientIDField;
        
        private System.DateTime rangeFromField;
        
        private System.DateTime rangeToField;
        
        /// <remarks/>
        public int patientID {
            get {
                return this.patientIDField;
            }
            set {
                this.patientIDField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime rangeFrom {
            get {
                return this.rangeFromField;
            }
            set {
                this.rangeFromField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime rangeTo {
            get {
                return this.rangeToField;
            }
            set {
                this.rangeToField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3221.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://secondopinion.net/")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class GlucoseVitalss {
        
        private int glucoseVitalIDField;
        
        private double valueField;
        
        private string unitsField;
        
        private string colorField;
        
        private System.DateTime timeStampField;
        
        /// <remarks/>
        public int GlucoseVitalID {
            get {
                return this.glucoseVitalIDField;
            }
            set {
                this.glucoseVitalIDField = value;
            }
        }
        
        /// <remarks/>
        public double Value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }
        
        /// <remarks/>
        public string Units {
            get {
                return this.unitsField;
            }
            set {
                this.unitsField = value;
            }
        }
        
        /// <remarks/>
        public string Color {
            get {
                return this.colorField;
            }
            set {
                this.colorField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime TimeStamp {
            get {
                return this.timeStampField;
            }
            set {
                this.timeStampField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3221.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://secondopinion.net/")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class AddVitalsRequest {
        
        private int patientIDField;
        
        private int nIBPSYSField;
        
        private int nIBPDIAField;
        
        private string nIBPUnitsField;
        
        private int pULSField;
        
        private string pULSUnitsField;
        
        private int sPO2Field;
        
        private string sPO2UnitsField;
        
        private int ppField;
        
        private string pPUnitsField;
        
        private int hrField;
        
        private string hRUnitsField;
        
        private double weightLBSField;
        
        private double weightKGSField;
        
        private double temperatureFField;
        
        private double temperatureCField;
        
        private int respirationField;
        
        private string respirationUnitsField;
        
        private System.Xml.XmlElement[] glucoseField;
        
        private GlucoseVitalss bloodSugarField;
        
        private GlucoseVitalss[] bloodSugarsField;
        
        private double a1C1Field;
        
        private string a1C1UnitsField;
        
        private System.DateTime createdDtTmField;
        
        private int vitalDeviceIDField;
        
        /// <remarks/>
        public int patientID {
            get {
                return this.patientIDField;
            }
            set {
                this.patientIDField = value;
            }
        }
        
        /// <remarks/>
        public int NIBPSYS {
            get {
                return this.nIBPSYSField;
            }
            set {
                this.nIBPSYSField = value;
            }
        }
        
        /// <remarks/>
        public int NIBPDIA {
            get {
                return this.nIBPDIAField;
            }
            set {
                this.nIBPDIAField = value;
            }
        }
        
        /// <remarks/>
        public string NIBPUnits {
            get {
                return this.nIBPUnitsField;
            }
            set {
                this.nIBPUnitsField = value;
            }
        }
        
        /// <remarks/>
        public int PULS {
            get {
                return this.pULSField;
            }
            set {
                this.pULSField = value;
            }
        }
        
        /// <remarks/>
        public string PULSUnits {
            get {
                return this.pULSUnitsField;
            }
            set {
                this.pULSUnitsField = value;
            }
        }
        
        /// <remarks/>
        public int SPO2 {
            get {
                return this.sPO2Field;
            }
            set {
                this.sPO2Field = value;
            }
        }
        
        /// <remarks/>
        public string SPO2Units {
            get {
                return this.sPO2UnitsField;
            }
            set {
                this.sPO2UnitsField = value;
            }
        }
        
        /// <remarks/>
        public int PP {
            get {
                return this.ppField;
            }
            set {
                this.ppField = value;
            }
        }
        
        /// <remarks/>
        public string PPUnits {
            get {
                return this.pPUnitsField;
            }
            set {
                this.pPUnitsField = value;
            }
        }
        
        /// <remarks/>
        public int HR {
            get {
                return this.hrField;
            }
            set {
                this.hrField = value;
            }
        }
        
        /// <remarks/>
        public string HRUnits {
            get {
                return this.hRUnitsField;
            }
            set {
                this.hRUnitsField = value;
            }
        }
        
        /// <remarks/>
        public double WeightLBS {
            get {
                return this.weightLBSField;
            }
            set {
                this.weightLBSField = value;
            }
        }
        
        /// <remarks/>
        public double WeightKGS {
            get {
                return this.weightKGSField;
            }
            set {
                this.weightKGSField = value;
            }
        }
        
        /// <remarks/>
        public double TemperatureF {
            get {
                return this.temperatureFField;
            }
            set {
                this.temperatureFField = value;
            }
        }
        
        /// <remarks/>
        public double TemperatureC {
            get {
                return this.temperatureCField;
            }
            set {
                this.temperatureCField = value;
            }
        }
        
        /// <remarks/>
        public int Respiration {
            get {
                return this.respirationField;
            }
            set {
                this.respirationField = value;
            }
        }
        
        /// <remarks/>
        public string RespirationUnits {
            get {
                return this.respirationUnitsField;
            }
            set {
                this.respirationUnitsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("XElement")]
        public System.Xml.XmlElement[] Glucose {
            get {
                return this.glucoseField;
            }
            set {
                this.glucoseField = value;
            }
        }
        
        /// <remarks/>
        public GlucoseVitalss BloodSugar {
            get {
                return this.bloodSugarField;
            }
            set {
                this.bloodSugarField = value;
            }
        }
        
        /// <remarks/>
        public GlucoseVitalss[] BloodSugars {
            get {
                return this.bloodSugarsField;
            }
            set {
                this.bloodSugarsField = value;
            }
        }
        
        /// <remarks/>
        public double A1C1 {
            get {
                return this.a1C1Field;
            }
            set {
                this.a1C1Field = value;
            }
        }
        
        /// <remarks/>
        public string A1C1Units {
            get {
                return this.a1C1UnitsField;
            }
            set {
                this.a1C1UnitsField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime CreatedDtTm {
            get {
                return this.createdDtTmField;
            }
            set {
                this.createdDtTmField = value;
            }
        }
        
        /// <remarks/>
        public int vitalDeviceID {
            get {
                return this.vitalDeviceIDField;
            }
            set {
                this.vitalDeviceIDField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3221.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://secondopinion.net/")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class loginUserClassRequest {
        
        private string usernameField;
        
        private string passwordField;
        
        private int siteIDField;
        
        /// <remarks/>
        public string username {
            get {
                return this.usernameField;
            }
            set {
                this.usernameField = value;
            }
        }
        
        /// <remarks/>
        public string password {
            get {
                return this.passwordField;
            }
            set {
                this.passwordField = value;
            }
        }
        
        /// <remarks/>
        public int siteID {
            get {
                return this.siteIDField;
            }
            set {
                this.siteIDField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3221.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://secondopinion.net/")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class matchPatientInfoClassResponse {
        
        private string firstNameField;
        
        private string emailAddressField;
        
        private string genderField;
        
        private int patientUserIDField;
        
        private string visibleIDField;
        
        private string lastNameField;
        
        private int patientIDField;
        
        private string sitePhoneNumberField;
        
        private string siteNameField;
        
        /// <remarks/>
        public string firstName {
            get {
                return this.firstNameField;
            }
            set {
                this.firstNameField = value;
            }
        }
        
        /// <remarks/>
        public string emailAddress {
            get {
                return this.emailAddressField;
            }
            set {
                this.emailAddressField = value;
            }
        }
        
        /// <remarks/>
        public string gender {
            get {
                return this.genderField;
            }
            set {
                this.genderField = value;
            }
        }
        
        /// <remarks/>
        public int patientUserID {
            get {
                return this.patientUserIDField;
            }
            set {
                this.patientUserIDField = value;
            }
        }
        
        /// <remarks/>
        public string visibleID {
            get {
                return this.visibleIDField;
            }
            set {
                this.visibleIDField = value;
            }
        }
        
        /// <remarks/>
        public string lastName {
            get {
                return this.lastNameField;
            }
            set {
                this.lastNameField = value;
            }
        }
        
        /// <remarks/>
        public int patientID {
            get {
                return this.patientIDField;
            }
            set {
                this.patientIDField = value;
            }
        }
        
        /// <remarks/>
        public string sitePhoneNumber {
            get {
                return this.sitePhoneNumberField;
            }
            set {
                this.sitePhoneNumberField = value;
            }
        }
        
        /// <remarks/>
        public string siteName {
            get {
                return this.siteNameField;
            }
            set {
                this.siteNameField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3221.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://secondopinion.net/")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class matchPatientClassResponse {
        
        private string sitePhoneNumberField;
        
        private string siteNameField;
        
        private matchPatientInfoClassResponse[] matchPatientsField;
        
        /// <remarks/>
        public string sitePhoneNumber {
            get {
                return this.sitePhoneNumberField;
            }
            set {
                this.sitePhoneNumberField = value;
            }
        }
        
        /// <remarks/>
        public string siteName {
            get {
                return this.siteNameField;
            }
            set {
                this.siteNameField = value;
            }
        }
        
        /// <remarks/>
        public matchPatientInfoClassResponse[] matchPatients {
            get {
                return this.matchPatientsField;
            }
            set {
                this.matchPatientsField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3221.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://secondopinion.net/")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class matchPatientClassRequest {
        
        private string lastNameField;
        
        private System.DateTime dOBField;
        
        private string genderField;
        
        private int siteIDField;
        
        /// <remarks/>
        public string lastName {
            get {
                return this.lastNameField;
            }
            set {
                this.lastNameField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime DOB {
            get {
                return this.dOBField;
            }
            set {
                this.dOBField = value;
            }
        }
        
        /// <remarks/>
        public string Gender {
            get {
                return this.genderField;
            }
            set {
                this.genderField = value;
            }
        }
        
        /// <remarks/>
        public int siteID {
            get {
                return this.siteIDField;
            }
            set {
                this.siteIDField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3221.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://secondopinion.net/")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class accountRecoveryClassResponse {
        
        private string msgField;
        
        private bool hasErrorField;
        
        /// <remarks/>
        public string msg {
            get {
                return this.msgField;
            }
            set {
                this.msgField = value;
            }
        }
        
        /// <remarks/>
        public bool hasError {
            get {
                return this.hasErrorField;
            }
            set {
                this.hasErrorField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3221.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://secondopinion.net/")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class accountRecoveryClassRequest {
        
        private string lastnameField;
        
        private string emailField;
        
        private string usernameField;
        
        private string passwordField;
        
        private string confirmField;
        
        private string tokenField;
        
        private string typeField;
        
        /// <remarks/>
        public string Lastname {
            get {
                return this.lastnameField;
            }
            set {
                this.lastnameField = value;
            }
        }
        
        /// <remarks/>
        public string Email {
            get {
                return this.emailField;
            }
            set {
                this.emailField = value;
            }
        }
        
        /// <remarks/>
        public string Username {
            get {
                return this.usernameField;
            }
            set {
                this.usernameField = value;
            }
        }
        
        /// <remarks/>
        public string Password {
            get {
                return this.passwordField;
            }
            set {
                this.passwordField = value;
            }
        }
        
        /// <remarks/>
        public string Confirm {
            get {
                return this.confirmField;
            }
            set {
                this.confirmField = value;
            }
        }
        
        /// <remarks/>
        public string Token {
            get {
                return this.tokenField;
            }
            set {
                this.tokenField = value;
            }
        }
        
        /// <remarks/>
        public string Type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3221.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://secondopinion.net/")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class UploadManagerInfo {
        
        private long offsetField;
        
        private string uploadPathField;
        
        /// <remarks/>
        public long Offset {
            get {
                return this.offsetField;
            }
            set {
                this.offsetField = value;
            }
        }
        
        /// <remarks/>
        public string UploadPath {
            get {
                return this.uploadPathField;
            }
            set {
                this.uploadPathField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3221.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://secondopinion.net/")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class SetCorvid19TestedRequest {
        
        private int covid19IdField;
        
        private string testedField;
        
        private string additionalInfoField;
        
        /// <remarks/>
        public int Covid19Id {
            get {
                return this.covid19IdField;
            }
            set {
                this.covid19IdField = value;
            }
        }
        
        /// <remarks/>
        public string Tested {
            get {
                return this.testedField;
            }
            set {
                this.testedField = value;
            }
        }
        
        /// <remarks/>
        public string AdditionalInfo {
            get {
                return this.additionalInfoField;
            }
            set {
                this.additionalInfoField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3221.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://secondopinion.net/")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class GetDocCSToolStateRequest {
        
        private int docIDField;
        
        /// <remarks/>
        public int DocID {
            get {
                return this.docIDField;
            }
            set {
                this.docIDField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3221.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://secondopinion.net/")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class CommitDocToolStateRequest {
        
        private int docIDField;
        
        private string toolStateField;
        
        /// <remarks/>
        public int DocID {
            get {
                return this.docIDField;
            }
            set {
                this.docIDField = value;
            }
        }
        
        /// <remarks/>
        public string ToolState {
            get {
                return this.toolStateField;
            }
            set {
                this.toolStateField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3221.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://secondopinion.net/")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class PHAReviewedSubmitRequest {
        
        private int patientIDField;
        
        private string pHAReviewedField;
        
        /// <remarks/>
        public int PatientID {
            get {
                return this.patientIDField;
            }
            set {
                this.patientIDField = value;
            }
        }
        
        /// <remarks/>
        public string PHAReviewed {
            get {
                return this.pHAReviewedField;
            }
            set {
                this.pHAReviewedField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3221.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://secondopinion.net/")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class PHAPregnancyTestSubmitRequest {
        
        private int patientIDField;
        
        private string isPregField;
        
        /// <remarks/>
        public int PatientID {
            get {
                return this.patientIDField;
            }
            set {
                this.patientIDField = value;
            }
        }
        
        /// <remarks/>
        public string isPreg {
            get {
                return this.isPregField;
            }
            set {
                this.isPregField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3221.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://secondopinion.net/")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class PHAHeightWeightSubmitRequest {
        
        private int patientIDField;
        
        private int newWeightField;
        
        private string newHeightField;
        
        /// <remarks/>
        public int PatientID {
            get {
                return this.patientIDField;
            }
            set {
                this.patientIDField = value;
            }
        }
        
        /// <remarks/>
        public int newWeight {
            get {
                return this.newWeightField;
            }
            set {
                this.newWeightField = value;
            }
        }
        
        /// <remarks/>
        public string newHeight {
            get {
                return this.newHeightField;
            }
            set {
                this.newHeightField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3221.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://secondopinion.net/")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class saveCategoriesRequest {
        
        private string categoryNameField;
        
        private string categoryValueField;
        
        private string parentCategoryNameField;
        
        private string parentCategoryValueField;
        
        private string metaDataField;
        
        /// <remarks/>
        public string CategoryName {
            get {
                return this.categoryNameField;
            }
            set {
                this.categoryNameField = value;
            }
        }
        
        /// <remarks/>
        public string CategoryValue {
            get {
                return this.categoryValueField;
            }
            set {
                this.categoryValueField = value;
            }
        }
        
        /// <remarks/>
        public string ParentCategoryName {
            get {
                return this.parentCategoryNameField;
            }
            set {
                this.parentCategoryNameField = value;
            }
        }
        
        /// <remarks/>
        public string ParentCategoryValue {
            get {
                return this.parentCategoryValueField;
            }
            set {
                this.parentCategoryValueField = value;
            }
        }
        
        /// <remarks/>
        public string MetaData {
            get {
                return this.metaDataField;
            }
            set {
                this.metaDataField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3221.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://secondopinion.net/")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class DocumentTypeInfo {
        
        private System.Nullable<int> documentTypeIDField;
        
        private string nameField;
        
        private string uRLField;
        
        private string iconField;
        
        private string gUIDField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> DocumentTypeID {
            get {
                return this.documentTypeIDField;
            }
            set {
                this.documentTypeIDField = value;
            }
        }
        
        /// <remarks/>
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        /// <remarks/>
        public string URL {
            get {
                return this.uRLField;
            }
            set {
                this.uRLField = value;
            }
        }
        
        /// <remarks/>
        public string Icon {
            get {
                return this.iconField;
            }
            set {
                this.iconField = value;
            }
        }
        
        /// <remarks/>
        public string GUID {
            get {
                return this.gUIDField;
            }
            set {
                this.gUIDField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3221.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://secondopinion.net/")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class ObjectIDTypeOptions {
        
        private string objectIDTypeField;
        
        private string filterTypeField;
        
        /// <remarks/>
        public string ObjectIDType {
            get {
                return this.objectIDTypeField;
            }
            set {
                this.objectIDTypeField = value;
            }
        }
        
        /// <remarks/>
        public string FilterType {
            get {
                return this.filterTypeField;
            }
            set {
                this.filterTypeField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3221.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://secondopinion.net/")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class ReviewSessionSettingsDTO {
        
        private ObjectIDTypeOptions[] typeOptionsField;
        
        private string currentObjectIDTypeField;
        
        private int currentObjectIDField;
        
        /// <remarks/>
        public ObjectIDTypeOptions[] TypeOptions {
            get {
                return this.typeOptionsField;
            }
            set {
                this.typeOptionsField = value;
            }
        }
        
        /// <remarks/>
        public string CurrentObjectIDType {
            get {
                return this.currentObjectIDTypeField;
            }
            set {
                this.currentObjectIDTypeField = value;
            }
        }
        
        /// <remarks/>
        public int CurrentObjectID {
            get {
                return this.currentObjectIDField;
            }
            set {
                this.currentObjectIDField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3221.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://secondopinion.net/")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class ObjectPathInfo {
        
        private int objectIDField;
        
        private string objectIDTypeField;
        
        private string nameField;
        
        /// <remarks/>
        public int ObjectID {
            get {
                return this.objectIDField;
            }
            set {
                this.objectIDField = value;
            }
        }
        
        /// <remarks/>
        public string ObjectIDType {
            get {
                return this.objectIDTypeField;
            }
            set {
                this.objectIDTypeField = value;
            }
        }
        
        /// <remarks/>
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3221.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://secondopinion.net/")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class NameValuePair {
        
        private string nameField;
        
        private string valueField;
        
        /// <remarks/>
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        /// <remarks/>
        public string Value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3221.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://secondopinion.net/")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class ObjectInfo {
        
        private string allParentSiteIdsField;
        
        private int siteIDField;
        
        private string elementIDField;
        
        private int objectIDField;
        
        private string objectIDTypeField;
        
        private int documentIDField;
        
        private int referralIDField;
        
        private int patientIDField;
        
        private string uRLField;
        
        private string nameField;
        
        private string tooltipField;
        
        private string imageUrlField;
        
        private string detailField;
        
        private int numCommentsField;
        
        private string siteNameField;
        
        private string shareNameField;
        
        private string patientNameField;
        
        private string patientVisibleIDField;
        
        private string createdDateField;
        
        private string updatedDateField;
        
        private string createdByField;
        
        private int authorIDField;
        
        private bool isImageField;
        
        private bool hasImagesField;
        
        private NameValuePair[] fieldsField;
        
        private string isPregField;
        
        private string pHAReviewedField;
        
        private bool viewRefContentAttrField;
        
        private string dateFormatField;
        
        private PublicPrivateViewStatus publicPrivateViewStatusField;
        
        private bool isRestrictedBySpecialtyMatchField;
        
        /// <remarks/>
        public string AllParentSiteIds {
            get {
                return this.allParentSiteIdsField;
            }
            set {
                this.allParentSiteIdsField = value;
            }
        }
        
        /// <remarks/>
        public int SiteID {
            get {
                return this.siteIDField;
            }
            set {
                this.siteIDField = value;
            }
        }
        
        /// <remarks/>
        public string ElementID {
            get {
                return this.elementIDField;
            }
            set {
                this.elementIDField = value;
            }
        }
        
        /// <remarks/>
        public int ObjectID {
            get {
                return this.objectIDField;
            }
            set {
                this.objectIDField = value;
            }
        }
        
        /// <remarks/>
        public string ObjectIDType {
            get {
                return this.objectIDTypeField;
            }
            set {
                this.objectIDTypeField = value;
            }
        }
        
        /// <remarks/>
        public int DocumentID {
            get {
                return this.documentIDField;
            }
            set {
                this.documentIDField = value;
            }
        }
        
        /// <remarks/>
        public int ReferralID {
            get {
                return this.referralIDField;
            }
            set {
                this.referralIDField = value;
            }
        }
        
        /// <remarks/>
        public int PatientID {
            get {
                return this.patientIDField;
            }
            set {
                this.patientIDField = value;
            }
        }
        
        /// <remarks/>
        public string URL {
            get {
                return this.uRLField;
            }
            set {
                this.uRLField = value;
            }
        }
        
        /// <remarks/>
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        /// <remarks/>
        public string Tooltip {
            get {
                return this.tooltipField;
            }
            set {
                this.tooltipField = value;
            }
        }
        
        /// <remarks/>
        public string ImageUrl {
            get {
                return this.imageUrlField;
            }
            set {
                this.imageUrlField = value;
            }
        }
        
        /// <remarks/>
        public string Detail {
            get {
                return this.detailField;
            }
            set {
                this.detailField = value;
            }
        }
        
        /// <remarks/>
        public int NumComments {
            get {
                return this.numCommentsField;
            }
            set {
                this.numCommentsField = value;
            }
        }
        
        /// <remarks/>
        public string SiteName {
            get {
                return this.siteNameField;
            }
            set {
                this.siteNameField = value;
            }
        }
        
        /// <remarks/>
        public string ShareName {
            get {
                return this.shareNameField;
            }
            set {
                this.shareNameField = value;
            }
        }
        
        /// <remarks/>
        public string PatientName {
            get {
                return this.patientNameField;
            }
            set {
                this.patientNameField = value;
            }
        }
        
        /// <remarks/>
        public string PatientVisibleID {
            get {
                return this.patientVisibleIDField;
            }
            set {
                this.patientVisibleIDField = value;
            }
        }
        
        /// <remarks/>
        public string CreatedDate {
            get {
                return this.createdDateField;
            }
            set {
                this.createdDateField = value;
            }
        }
        
        /// <remarks/>
        public string UpdatedDate {
            get {
                return this.updatedDateField;
            }
            set {
                this.updatedDateField = value;
            }
        }
        
        /// <remarks/>
        public string CreatedBy {
            get {
                return this.createdByField;
            }
            set {
                this.createdByField = value;
            }
        }
        
        /// <remarks/>
        public int AuthorID {
            get {
                return this.authorIDField;
            }
            set {
                this.authorIDField = value;
            }
        }
        
        /// <remarks/>
        public bool isImage {
            get {
                return this.isImageField;
            }
            set {
                this.isImageField = value;
            }
        }
        
        /// <remarks/>
        public bool HasImages {
            get {
                return this.hasImagesField;
            }
            set {
                this.hasImagesField = value;
            }
        }
        
        /// <remarks/>
        public NameValuePair[] Fields {
            get {
                return this.fieldsField;
            }
            set {
                this.fieldsField = value;
            }
        }
        
        /// <remarks/>
        public string isPreg {
            get {
                return this.isPregField;
            }
            set {
                this.isPregField = value;
            }
        }
        
        /// <remarks/>
        public string PHAReviewed {
            get {
                return this.pHAReviewedField;
            }
            set {
                this.pHAReviewedField = value;
            }
        }
        
        /// <remarks/>
        public bool ViewRefContentAttr {
            get {
                return this.viewRefContentAttrField;
            }
            set {
                this.viewRefContentAttrField = value;
            }
        }
        
        /// <remarks/>
        public string DateFormat {
            get {
                return this.dateFormatField;
            }
            set {
                this.dateFormatField = value;
            }
        }
        
        /// <remarks/>
        public PublicPrivateViewStatus PublicPrivateViewStatus {
            get {
                return this.publicPrivateViewStatusField;
            }
            set {
                this.publicPrivateViewStatusField = value;
            }
        }
        
        /// <remarks/>
        public bool IsRestrictedBySpecialtyMatch {
            get {
                return this.isRestrictedBySpecialtyMatchField;
            }
            set {
                this.isRestrictedBySpecialtyMatchField = value;
            }
        }
    }
}
