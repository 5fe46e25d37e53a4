namespace SecondOpinion.MiviVan {
    using System.Xml.Serialization;
    

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3761.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://medreview.example/")]
    public class AuditParams {
        
        private string actionField;
        
        private string sourceField;
        
        private int cUIDField;
        
        private string cUUsernameField;
        
        private int siteIDField;
        
        private string siteNameField;
        
        private int patientIDField;
        
        private string patientVisibleIDField;
        
        private int referralIDField;
        
        private string referralVisibleIDField;
        
        private string objectTypeField;
        
        private int objectIDField;
        
        private string objectAddtnlField;
        
        public string Action {
            get {
                return this.actionField;
            }
            set {
                this.actionField = value;
            }
        }
        
        public string Source {
            get {
                return this.sourceField;
            }
            set {
                this.sourceField = value;
            }
        }
        
        public int CUID {
            get {
                return this.cUIDField;
            }
            set {
                this.cUIDField = value;
            }
        }
        
        public string CUUsername {
            get {
                return this.cUUsernameField;
            }
            set {
                this.cUUsernameField = value;
            }
        }
        
        public int SiteID {
            get {
                return this.siteIDField;
            }
            set {
                this.siteIDField = value;
            }
        }
        
        public string SiteName {
            get {
                return this.siteNameField;
            }
            set {
                this.siteNameField = value;
            }
        }
        
        public int PatientID {
            get {
                return this.patientIDField;
            }
            set {
                this.patientIDField = value;
            }
        }
        
        public string PatientVisibleID {
            get {
                return this.patientVisibleIDField;
            }
            set {
                this.patientVisibleIDField = value;
            }
        }
        
        public int ReferralID {
            get {
                return this.referralIDField;
            }
            set {
                this.referralIDField = value;
            }
        }
        
        public string ReferralVisibleID {
            get {
                return this.referralVisibleIDField;
            }
            set {
                this.referralVisibleIDField = value;
            }
        }
        
        public string ObjectType {
            get {
                return this.objectTypeField;
            }
            set {
                this.objectTypeField = value;
            }
        }
        
        public int ObjectID {
            get {
                return this.objectIDField;
            }
            set {
                this.objectIDField = value;
            }
        }
        
        public string ObjectAddtnl {
            get {
                return this.objectAddtnlField;
            }
            set {
                this.objectAddtnlField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3761.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://medreview.example/")]
    public class releventGlucoseVitals {
        
        private double valueField;
        
        private string timeStampField;
        
        private string colorField;
        
        public double Value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }
        
        public string TimeStamp {
            get {
                return this.timeStampField;
            }
            set {
                this.timeStampField = value;
            }
        }
        
        public string Color {
            get {
                return this.colorField;
            }
            set {
                this.colorField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3761.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://medreview.example/")]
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
        
        private System.DateTime dtField;
        
        private releventGlucoseVitals[] glucoseField;
        
        private string nIBPSysColorField;
        
        private string nIBPDiaColorField;
        
        private string pulseColorField;
        
        private string sPO2ColorField;
        
        private string pPColorField;
        
        private string heartRateColorField;
        
        private string respirationColorField;
        
        private string temperatureCColorField;
        
        private string temperatureFColorField;
        
        private string weightKGSColorField;
        
        private string weightLBSColorField;
        
        private string a1C1ColorField;
        
        public string NIBPSys {
            get {
                return this.nIBPSysField;
            }
            set {
                this.nIBPSysField = value;
            }
        }
        
        public string NIBPDia {
            get {
                return this.nIBPDiaField;
            }
            set {
                this.nIBPDiaField = value;
            }
        }
        
        public string Pulse {
            get {
                return this.pulseField;
            }
            set {
                this.pulseField = value;
            }
        }
        
        public string SPO2 {
            get {
                return this.sPO2Field;
            }
            set {
                this.sPO2Field = value;
            }
        }
        
        public string PP {
            get {
                return this.ppField;
            }
            set {
                this.ppField = value;
            }
        }
        
        public string HeartRate {
            get {
                return this.heartRateField;
            }
            set {
                this.heartRateField = value;
            }
        }
        
        public string CreatedDate {
            get {
                return this.createdDateField;
            }
            set {
                this.createdDateField = value;
            }
        }
        
        public int alertFactor {
            get {
                return this.alertFactorField;
            }
            set {
                this.alertFactorField = value;
            }
        }
        
        public string Respiration {
            get {
                return this.respirationField;
            }
            set {
                this.respirationField = value;
            }
        }
        
        public string TemperatureC {
            get {
                return this.temperatureCField;
            }
            set {
                this.temperatureCField = value;
            }
        }
        
        public string TemperatureF {
            get {
                return this.temperatureFField;
            }
            set {
                this.temperatureFField = value;
            }
        }
        
        public string WeightKGS {
            get {
                return this.weightKGSField;
            }
            set {
                this.weightKGSField = value;
            }
        }
        
        public string WeightLBS {
            get {
                return this.weightLBSField;
            }
            set {
                this.weightLBSField = value;
            }
        }
        
        public string A1C1 {
            get {
                return this.a1C1Field;
            }
            set {
                this.a1C1Field = value;
            }
        }
        
        public System.DateTime dt {
            get {
                return this.dtField;
            }
            set {
                this.dtField = value;
            }
        }
        
        public releventGlucoseVitals[] Glucose {
            get {
                return this.glucoseField;
            }
            set {
                this.glucoseField = value;
            }
        }
        
        public string NIBPSysColor {
            get {
                return this.nIBPSysColorField;
            }
            set {
                this.nIBPSysColorField = value;
            }
        }
        
        public string NIBPDiaColor {
            get {
                return this.nIBPDiaColorField;
            }
            set {
                this.nIBPDiaColorField = value;
            }
        }
        
        public string PulseColor {
            get {
                return this.pulseColorField;
            }
            set {
                this.pulseColorField = value;
            }
        }
        
        public string SPO2Color {
            get {
                return this.sPO2ColorField;
            }
            set {
                this.sPO2ColorField = value;
            }
        }
        
        public string PPColor {
            get {
                return this.pPColorField;
            }
            set {
                this.pPColorField = value;
            }
        }
        
        public string HeartRateColor {
            get {
                return this.heartRateColorField;
            }
            set {
                this.heartRateColorField = value;
            }
        }
        
        public string RespirationColor {
            get {
                return this.respirationColorField;
            }
            set {
                this.respirationColorField = value;
            }
        }
        
        public string TemperatureCColor {
            get {
                return this.temperatureCColorField;
            }
            set {
                this.temperatureCColorField = value;
            }
        }
        
        public string TemperatureFColor {
            get {
                return this.temperatureFColorField;
            }
            set {
                this.temperatureFColorField = value;
            }
        }
        
        public string WeightKGSColor {
            get {
                return this.weightKGSColorField;
            }
            set {
                this.weightKGSColorField = value;
            }
        }
        
        public string WeightLBSColor {
            get {
                return this.weightLBSColorField;
            }
            set {
                this.weightLBSColorField = value;
            }
        }
        
        public string A1C1Color {
            get {
                return this.a1C1ColorField;
            }
            set {
                this.a1C1ColorField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3761.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://medreview.example/")]
    public class PatientVitalsRequest {
        
        private int patientIDField;
        
        private System.DateTime rangeFromField;
        
        private System.DateTime rangeToField;
        
        public int patientID {
            get {
                return this.patientIDField;
            }
            set {
                this.patientIDField = value;
            }
        }
        
        public System.DateTime rangeFrom {
            get {
                return this.rangeFromField;
            }
            set {
                this.rangeFromField = value;
            }
        }
        
        public System.DateTime rangeTo {
            get {
                return this.rangeToField;
            }
            set {
                this.rangeToField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3761.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://medreview.example/")]
    public class GlucoseVitalss {
        
        private int glucoseVitalIDField;
        
        private double valueField;
        
        private string unitsField;
        
        private string colorField;
        
        private System.DateTime timeStampField;
        
        public int GlucoseVitalID {
            get {
                return this.glucoseVitalIDField;
            }
            set {
                this.glucoseVitalIDField = value;
            }
        }
        
        public double Value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }
        
        public string Units {
            get {
                return this.unitsField;
            }
            set {
                this.unitsField = value;
            }
        }
        
        public string Color {
            get {
                return this.colorField;
            }
            set {
                this.colorField = value;
            }
        }
        
        public System.DateTime TimeStamp {
            get {
                return this.timeStampField;
            }
            set {
                this.timeStampField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3761.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://medreview.example/")]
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
        
        private System.Collections.Generic.List<System.Xml.Linq.XElement> glucoseField;
        
        private GlucoseVitalss bloodSugarField;
        
        private GlucoseVitalss[] bloodSugarsField;
        
        private double a1C1Field;
        
        private string a1C1UnitsField;
        
        private System.DateTime createdDtTmField;
        
        private int vitalDeviceIDField;
        
        private string vitalIDField;
        
        private bool erroredDateField;
        
        public int patientID {
            get {
                return this.patientIDField;
            }
            set {
                this.patientIDField = value;
            }
        }
        
        public int NIBPSYS {
            get {
                return this.nIBPSYSField;
            }
            set {
                this.nIBPSYSField = value;
            }
        }
        
        public int NIBPDIA {
            get {
                return this.nIBPDIAField;
            }
            set {
                this.nIBPDIAField = value;
            }
        }
        
        public string NIBPUnits {
            get {
                return this.nIBPUnitsField;
            }
            set {
                this.nIBPUnitsField = value;
            }
        }
        
        public int PULS {
            get {
                return this.pULSField;
            }
            set {
                this.pULSField = value;
            }
        }
        
        public string PULSUnits {
            get {
                return this.pULSUnitsField;
            }
            set {
                this.pULSUnitsField = value;
            }
        }
        
        public int SPO2 {
            get {
                return this.sPO2Field;
            }
            set {
                this.sPO2Field = value;
            }
        }
        
        public string SPO2Units {
            get {
                return this.sPO2UnitsField;
            }
            set {
                this.sPO2UnitsField = value;
            }
        }
        
        public int PP {
            get {
                return this.ppField;
            }
            set {
                this.ppField = value;
            }
        }
        
        public string PPUnits {
            get {
                return this.pPUnitsField;
            }
            set {
                this.pPUnitsField = value;
            }
        }
        
        public int HR {
            get {
                return this.hrField;
            }
            set {
                this.hrField = value;
            }
        }
        
        public string HRUnits {
            get {
                return this.hRUnitsField;
            }
            set {
                this.hRUnitsField = value;
            }
        }
        
        public double WeightLBS {
            get {
                return this.weightLBSField;
            }
            set {
                this.weightLBSField = value;
            }
        }
        
        public double WeightKGS {
            get {
                return this.weightKGSField;
            }
            set {
                this.weightKGSField = value;
            }
        }
        
        public double TemperatureF {
            get {
                return this.temperatureFField;
            }
            set {
                this.temperatureFField = value;
            }
        }
        
        public double TemperatureC {
            get {
                return this.temperatureCField;
            }
            set {
                this.temperatureCField = value;
            }
        }
        
        public int Respiration {
            get {
                return this.respirationField;
            }
            set {
                this.respirationField = value;
            }
        }
        
        public string RespirationUnits {
            get {
                return this.respirationUnitsField;
            }
            set {
                this.respirationUnitsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute("XElement")]
        public System.Collections.Generic.List<System.Xml.Linq.XElement> Glucose {
            get {
                return this.glucoseField;
            }
            set {
                this.glucoseField = value;
            }
        }
        
        public GlucoseVitalss BloodSugar {
            get {
                return this.bloodSugarField;
            }
            set {
                this.bloodSugarField = value;
            }
        }
        
        public GlucoseVitalss[] BloodSugars {
            get {
                return this.bloodSugarsField;
            }
            set {
                this.bloodSugarsField = value;
            }
        }
        
        public double A1C1 {
            get {
                return this.a1C1Field;
            }
            set {
                this.a1C1Field = value;
            }
        }
        
        public string A1C1Units {
            get {
                return this.a1C1UnitsField;
            }
            set {
                this.a1C1UnitsField = value;
            }
        }
        
        public System.DateTime CreatedDtTm {
            get {
                return this.createdDtTmField;
            }
            set {
                this.createdDtTmField = value;
            }
        }
        
        public int vitalDeviceID {
            get {
                return this.vitalDeviceIDField;
            }
            set {
                this.vitalDeviceIDField = value;
            }
        }
        
        public string VitalID {
            get {
                return this.vitalIDField;
            }
            set {
                this.vitalIDField = value;
            }
        }
        
        public bool ErroredDate {
            get {
                return this.erroredDateField;
            }
            set {
                this.erroredDateField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3761.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://medreview.example/")]
    public class OuraringActivitySummarySubSet {
        
        private int ouraringActivitySummaryIDField;
        
        private string summary_dateField;

        private string day_startField;

        private string day_endField;
        
        private int cal_activeField;
        
        private int cal_totalField;
        
        private int stepsField;
        
        private int non_wearField;
        
        private int restField;
        
        private int inactiveField;
        
        private int lowField;
        
        private int mediumField;
        
        private int highField;
        
        private int inactivity_alertsField;
        
        private int met_min_inactiveField;
        
        private int met_min_lowField;
        
        private int met_min_mediumField;
        
        private int met_min_highField;
        
        private int scoreField;
        
        private int score_meet_daily_targetsField;
        
        private int score_move_every_hourField;
        
        private int score_recovery_timeField;
        
        private int score_stay_activeField;
        
        private int score_training_frequencyField;
        
        private int score_training_volumeField;
        
        private int totalField;
        
        private System.DateTime fetchedDateTimeField;
        
        public int OuraringActivitySummaryID {
            get {
                return this.ouraringActivitySummaryIDField;
            }
            set {
                this.ouraringActivitySummaryIDField = value;
            }
        }
        
        public string summary_date {
            get {
                return this.summary_dateField;
            }
            set {
                this.summary_dateField = value;
            }
        }
        
        public string day_start {
            get {
                return this.day_startField;
            }
            set {
                this.day_startField = value;
            }
        }
        
        public string day_end {
            get {
                return this.day_endField;
            }
            set {
                this.day_endField = value;
            }
        }
        
        public int cal_active {
            get {
                return this.cal_activeField;
            }
            set {
                this.cal_activeField = value;
            }
        }
        
        public int cal_total {
            get {
                return this.cal_totalField;
            }
            set {
                this.cal_totalField = value;
            }
        }
        
        public int steps {
            get {
                return this.stepsField;
            }
            set {
                this.stepsField = value;
            }
        }
        
        public int non_wear {
            get {
                return this.non_wearField;
            }
            set {
                this.non_wearField = value;
            }
        }
        
        public int rest {
            get {
                return this.restField;
            }
            set {
                this.restField = value;
            }
        }
        
        public int inactive {
            get {
                return this.inactiveField;
            }
            set {
                this.inactiveField = value;
            }
        }
        
        public int low {
            get {
                return this.lowField;
            }
            set {
                this.lowField = value;
            }
        }
        
        public int medium {
            get {
                return this.mediumField;
            }
            set {
                this.mediumField = value;
            }
        }
        
        public int high {
            get {
                return this.highField;
            }
            set {
                this.highField = value;
            }
        }
        
        public int inactivity_alerts {
            get {
                return this.inactivity_alertsField;
            }
            set {
                this.inactivity_alertsField = value;
            }
        }
        
        public int met_min_inactive {
            get {
                return this.met_min_inactiveField;
            }
            set {
                this.met_min_inactiveField = value;
            }
        }
        
        public int met_min_low {
            get {
                return this.met_min_lowField;
            }
            set {
                this.met_min_lowField = value;
            }
        }
        
        public int met_min_medium {
            get {
                return this.met_min_mediumField;
            }
            set {
                this.met_min_mediumField = value;
            }
        }
        
        public int met_min_high {
            get {
                return this.met_min_highField;
            }
            set {
                this.met_min_highField = value;
            }
        }
        
        public int score {
            get {
                return this.scoreField;
            }
            set {
                this.scoreField = value;
            }
        }
        
        public int score_meet_daily_targets {
            get {
                return this.score_meet_daily_targetsField;
            }
            set {
                this.score_meet_daily_targetsField = value;
            }
        }
        
        public int score_move_every_hour {
            get {
                return this.score_move_every_hourField;
            }
            set {
                this.score_move_every_hourField = value;
            }
        }
        
        public int score_recovery_time {
            get {
                return this.score_recovery_timeField;
            }
            set {
                this.score_recovery_timeField = value;
            }
        }
        
        public int score_stay_active {
            get {
                return this.score_stay_activeField;
            }
            set {
                this.score_stay_activeField = value;
            }
        }
        
        public int score_training_frequency {
            get {
                return this.score_training_frequencyField;
            }
            set {
                this.score_training_frequencyField = value;
            }
        }
        
        public int score_training_volume {
            get {
                return this.score_training_volumeField;
            }
            set {
                this.score_training_volumeField = value;
            }
        }
        
        public int total {
            get {
                return this.totalField;
            }
            set {
                this.totalField = value;
            }
        }
        
        public System.DateTime FetchedDateTime {
            get {
                return this.fetchedDateTimeField;
            }
            set {
                this.fetchedDateTimeField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3761.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://medreview.example/")]
    public class OuraringSleepSummarySubSet {
        
        private int ouraringSleepLogIDField;
        
        private string summary_dateField;

        private string bedtime_startField;

        private string bedtime_endField;

        private int durationField;
        
        private int totalField;
        
        private int awakeField;
        
        private int remField;
        
        private int deepField;
        
        private int lightField;
        
        private int efficiencyField;
        
        private int restlessField;
        
        private int onset_latencyField;
        
        private int scoreField;
        
        private int score_alignmentField;
        
        private int score_deepField;
        
        private int score_disturbancesField;
        
        private int score_efficiencyField;
        
        private int score_latencyField;
        
        private int score_remField;
        
        private int score_totalField;
        
        private double hr_lowestField;
        
        private double hr_averageField;
        
        private int percentAwakeOfMinutesDurationField;
        
        private int percentTAsleepOfMinutesDurationField;
        
        private int percentRemOfTotalAsleepField;
        
        private int percentLightOfTotalAsleepField;
        
        private int percentDeepOfTotalAsleepField;
        
        private System.DateTime fetchedDateTimeField;
        
        public int OuraringSleepLogID {
            get {
                return this.ouraringSleepLogIDField;
            }
            set {
                this.ouraringSleepLogIDField = value;
            }
        }
        
        public string summary_date {
            get {
                return this.summary_dateField;
            }
            set {
                this.summary_dateField = value;
            }
        }
        
        public string bedtime_start {
            get {
                return this.bedtime_startField;
            }
            set {
                this.bedtime_startField = value;
            }
        }
        
        public string bedtime_end {
            get {
                return this.bedtime_endField;
            }
            set {
                this.bedtime_endField = value;
            }
        }
        
        public int duration {
            get {
                return this.durationField;
            }
            set {
                this.durationField = value;
            }
        }
        
        public int total {
            get {
                return this.totalField;
            }
            set {
                this.totalField = value;
            }
        }
        
        public int awake {
            get {
                return this.awakeField;
            }
            set {
                this.awakeField = value;
            }
        }
        
        public int rem {
            get {
                return this.remField;
            }
            set {
                this.remField = value;
            }
        }
        
        public int deep {
            get {
                return this.deepField;
            }
            set {
                this.deepField = value;
            }
        }
        
        public int light {
            get {
                return this.lightField;
            }
            set {
                this.lightField = value;
            }
        }
        
        public int efficiency {
            get {
                return this.efficiencyField;
            }
            set {
                this.efficiencyField = value;
            }
        }
        
        public int restless {
            get {
                return this.restlessField;
            }
            set {
                this.restlessField = value;
            }
        }
        
        public int onset_latency {
            get {
                return this.onset_latencyField;
            }
            set {
                this.onset_latencyField = value;
            }
        }
        
        public int score {
            get {
                return this.scoreField;
            }
            set {
                this.scoreField = value;
            }
        }
        
        public int score_alignment {
            get {
                return this.score_alignmentField;
            }
            set {
                this.score_alignmentField = value;
            }
        }
        
        public int score_deep {
            get {
                return this.score_deepField;
            }
            set {
                this.score_deepField = value;
            }
        }
        
        public int score_disturbances {
            get {
                return this.score_disturbancesField;
            }
            set {
                this.score_disturbancesField = value;
            }
        }
        
        public int score_efficiency {
            get {
                return this.score_efficiencyField;
            }
            set {
                this.score_efficiencyField = value;
            }
        }
        
        public int score_latency {
            get {
                return this.score_latencyField;
            }
            set {
                this.score_latencyField = value;
            }
        }
        
        public int score_rem {
            get {
                return this.score_remField;
            }
            set {
                this.score_remField = value;
            }
        }
        
        public int score_total {
            get {
                return this.score_totalField;
            }
            set {
                this.score_totalField = value;
            }
        }
        
        public double hr_lowest {
            get {
                return this.hr_lowestField;
            }
            set {
                this.hr_lowestField = value;
            }
        }
        
        public double hr_average {
            get {
                return this.hr_averageField;
            }
            set {
                this.hr_averageField = value;
            }
        }
        
        public int PercentAwakeOfMinutesDuration {
            get {
                return this.percentAwakeOfMinutesDurationField;
            }
            set {
                this.percentAwakeOfMinutesDurationField = value;
            }
        }
        
        public int PercentTAsleepOfMinutesDuration {
            get {
                return this.percentTAsleepOfMinutesDurationField;
            }
            set {
                this.percentTAsleepOfMinutesDurationField = value;
            }
        }
        
        public int PercentRemOfTotalAsleep {
            get {
                return this.percentRemOfTotalAsleepField;
            }
            set {
                this.percentRemOfTotalAsleepField = value;
            }
        }
        
        public int PercentLightOfTotalAsleep {
            get {
                return this.percentLightOfTotalAsleepField;
            }
            set {
                this.percentLightOfTotalAsleepField = value;
            }
        }
        
        public int PercentDeepOfTotalAsleep {
            get {
                return this.percentDeepOfTotalAsleepField;
            }
            set {
                this.percentDeepOfTotalAsleepField = value;
            }
        }
        
        public System.DateTime FetchedDateTime {
            get {
                return this.fetchedDateTimeField;
            }
            set {
                this.fetchedDateTimeField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3761.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://medreview.example/")]
    public class FitbitActivitySummarySubSet {
        
        private int fitbitActivitySummaryIDField;
        
        private string dateField;
        
        private int minutesVeryActiveField;
        
        private int minutesSedentaryField;
        
        private int minutesLightlyActiveField;
        
        private int minutesFairlyActiveField;
        
        private int totalStepsField;
        
        private int restingHeartRateField;
        
        private int marginalCaloriesField;
        
        private int activityCaloriesField;
        
        private int caloriesOutField;
        
        private int caloriesBMRField;
        
        private int minutesHRZoneOutOfRangeField;
        
        private double caloriesOutHRZoneOutOfRangeField;
        
        private int minutesHRZoneFatBurnField;
        
        private double caloriesOutHRZoneFatBurnField;
        
        private int minutesHRZoneCardioField;
        
        private double caloriesOutHRZoneCardioField;
        
        private int minutesHRZonePeakField;
        
        private double caloriesOutHRZonePeakField;
        
        private double totalDistanceField;
        
        private double trackerDistanceField;
        
        private double loggedActivitiesDistanceField;
        
        private double veryActiveDistanceField;
        
        private double moderatelyActiveDistanceField;
        
        private double lightlyActiveDistanceField;
        
        private double sedentaryActiveDistanceField;
        
        public int FitbitActivitySummaryID {
            get {
                return this.fitbitActivitySummaryIDField;
            }
            set {
                this.fitbitActivitySummaryIDField = value;
            }
        }
        
        public string Date {
            get {
                return this.dateField;
            }
            set {
                this.dateField = value;
            }
        }
        
        public int MinutesVeryActive {
            get {
                return this.minutesVeryActiveField;
            }
            set {
                this.minutesVeryActiveField = value;
            }
        }
        
        public int MinutesSedentary {
            get {
                return this.minutesSedentaryField;
            }
            set {
                this.minutesSedentaryField = value;
            }
        }
        
        public int MinutesLightlyActive {
            get {
                return this.minutesLightlyActiveField;
            }
            set {
                this.minutesLightlyActiveField = value;
            }
        }
        
        public int MinutesFairlyActive {
            get {
                return this.minutesFairlyActiveField;
            }
            set {
                this.minutesFairlyActiveField = value;
            }
        }
        
        public int TotalSteps {
            get {
                return this.totalStepsField;
            }
            set {
                this.totalStepsField = value;
            }
        }
        
        public int RestingHeartRate {
            get {
                return this.restingHeartRateField;
            }
            set {
                this.restingHeartRateField = value;
            }
        }
        
        public int MarginalCalories {
            get {
                return this.marginalCaloriesField;
            }
            set {
                this.marginalCaloriesField = value;
            }
        }
        
        public int ActivityCalories {
            get {
                return this.activityCaloriesField;
            }
            set {
                this.activityCaloriesField = value;
            }
        }
        
        public int CaloriesOut {
            get {
                return this.caloriesOutField;
            }
            set {
                this.caloriesOutField = value;
            }
        }
        
        public int CaloriesBMR {
            get {
                return this.caloriesBMRField;
            }
            set {
                this.caloriesBMRField = value;
            }
        }
        
        public int MinutesHRZoneOutOfRange {
            get {
                return this.minutesHRZoneOutOfRangeField;
            }
            set {
                this.minutesHRZoneOutOfRangeField = value;
            }
        }
        
        public double CaloriesOutHRZoneOutOfRange {
            get {
                return this.caloriesOutHRZoneOutOfRangeField;
            }
            set {
                this.caloriesOutHRZoneOutOfRangeField = value;
            }
        }
        
        public int MinutesHRZoneFatBurn {
            get {
                return this.minutesHRZoneFatBurnField;
            }
            set {
                this.minutesHRZoneFatBurnField = value;
            }
        }
        
        public double CaloriesOutHRZoneFatBurn {
            get {
                return this.caloriesOutHRZoneFatBurnField;
            }
            set {
                this.caloriesOutHRZoneFatBurnField = value;
            }
        }
        
        public int MinutesHRZoneCardio {
            get {
                return this.minutesHRZoneCardioField;
            }
            set {
                this.minutesHRZoneCardioField = value;
            }
        }
        
        public double CaloriesOutHRZoneCardio {
            get {
                return this.caloriesOutHRZoneCardioField;
            }
            set {
                this.caloriesOutHRZoneCardioField = value;
            }
        }
        
        public int MinutesHRZonePeak {
            get {
                return this.minutesHRZonePeakField;
            }
            set {
                this.minutesHRZonePeakField = value;
            }
        }
        
        public double CaloriesOutHRZonePeak {
            get {
                return this.caloriesOutHRZonePeakField;
            }
            set {
                this.caloriesOutHRZonePeakField = value;
            }
        }
        
        public double TotalDistance {
            get {
                return this.totalDistanceField;
            }
            set {
                this.totalDistanceField = value;
            }
        }
        
        public double TrackerDistance {
            get {
                return this.trackerDistanceField;
            }
            set {
                this.trackerDistanceField = value;
            }
        }
        
        public double LoggedActivitiesDistance {
            get {
                return this.loggedActivitiesDistanceField;
            }
            set {
                this.loggedActivitiesDistanceField = value;
            }
        }
        
        public double VeryActiveDistance {
            get {
                return this.veryActiveDistanceField;
            }
            set {
                this.veryActiveDistanceField = value;
            }
        }
        
        public double ModeratelyActiveDistance {
            get {
                return this.moderatelyActiveDistanceField;
            }
            set {
                this.moderatelyActiveDistanceField = value;
            }
        }
        
        public double LightlyActiveDistance {
            get {
                return this.lightlyActiveDistanceField;
            }
            set {
                this.lightlyActiveDistanceField = value;
            }
        }
        
        public double SedentaryActiveDistance {
            get {
                return this.sedentaryActiveDistanceField;
            }
            set {
                this.sedentaryActiveDistanceField = value;
            }
        }
    }
}
