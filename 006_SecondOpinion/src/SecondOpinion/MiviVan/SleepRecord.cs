namespace SecondOpinion.MiviVan {

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3761.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://medreview.example/")]
    public class SleepRecordCharClass {
        
        private int timeField;
        
        private bool alcholicDrinkField;
        
        private bool caffeinatedDrinkField;
        
        private bool mealField;
        
        private bool excerciseField;

        private int downUpField;

        private int sleepWakeField;
        
        public int Time {
            get {
                return this.timeField;
            }
            set {
                this.timeField = value;
            }
        }
        
        public bool AlcholicDrink {
            get {
                return this.alcholicDrinkField;
            }
            set {
                this.alcholicDrinkField = value;
            }
        }
        
        public bool CaffeinatedDrink {
            get {
                return this.caffeinatedDrinkField;
            }
            set {
                this.caffeinatedDrinkField = value;
            }
        }
        
        public bool Meal {
            get {
                return this.mealField;
            }
            set {
                this.mealField = value;
            }
        }
        
        public bool Excercise {
            get {
                return this.excerciseField;
            }
            set {
                this.excerciseField = value;
            }
        }
    
        public int DownUp {
            get {
                return this.downUpField;
            }
            set {
                this.downUpField = value;
            }
        }

        public int SleepWake {
            get {
                return this.sleepWakeField;
            }
            set {
                this.sleepWakeField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3761.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://medreview.example/")]
    public class SleepRecordClass {
        private int documentIDField;

        private int patientIDField;

        private int referralIDField;

        private bool isDraftField;

        private string totalSleepTimeField;
        
        private SleepRecordCharClass[] characteristicsField;
        
        public int DocumentID {
            get {
                return this.documentIDField;
            }
            set {
                this.documentIDField = value;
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
        
        public int ReferralID {
            get {
                return this.referralIDField;
            }
            set {
                this.referralIDField = value;
            }
        }
        
        public bool IsDraft {
            get {
                return this.isDraftField;
            }
            set {
                this.isDraftField = value;
            }
        }
        
        public string TotalSleepTime {
            get {
                return this.totalSleepTimeField;
            }
            set {
                this.totalSleepTimeField = value;
            }
        }
        
        public SleepRecordCharClass[] Characteristics {
            get {
                return this.characteristicsField;
            }
            set {
                this.characteristicsField = value;
            }
        }
    }
}
