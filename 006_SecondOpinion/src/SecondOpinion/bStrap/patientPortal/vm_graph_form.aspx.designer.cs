namespace SecondOpinion.bStrap.patientPortal
{
    
    
    /// <summary>
    /// vm_graph_form class.
    /// </summary>
    /// <remarks>
    /// Auto-generated class.
    /// </remarks>
    public partial class vm_graph_form
    {
        
        /// <summary>
        /// lblBreadCrumb control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label lblBreadCrumb;
        
        /// <summary>
        /// lblTitle control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label lblTitle;
        
        /// <summary>
        /// lblDateRange control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label lblDateRange;
        
        /// <summary>
        /// VitalManagerControlNIBP control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::SecondOpinion.bStrap.patientPortal.UserControls.VMControl VitalManagerControlNIBP;
        
        /// <summary>
        /// VitalManagerControlSPO2 control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::SecondOpinion.bStrap.patientPortal.UserControls.VMControl VitalManagerControlSPO2;
        
        /// <summary>
        /// VitalManagerControlHR control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::SecondOpinion.bStrap.patientPortal.UserControls.VMControl VitalManagerControlHR;
        
        /// <summary>
        /// VitalManagerControlRespiration control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::SecondOpinion.bStrap.patientPortal.UserControls.VMControl VitalManagerControlRespiration;
        
        /// <summary>
        /// VitalManagerControlWeightKGS control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::SecondOpinion.bStrap.patientPortal.UserControls.VMControl VitalManagerControlWeightKGS;
        
        /// <summary>
        /// VitalManagerControlWeightLBS control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::SecondOpinion.bStrap.patientPortal.UserControls.VMControl VitalManagerControlWeightLBS;
        
        /// <summary>
        /// VitalManagerControlTemperatureC control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::SecondOpinion.bStrap.patientPortal.UserControls.VMControl VitalManagerControlTemperatureC;
        
        /// <summary>
        /// VitalManagerControlTemperatureF control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::SecondOpinion.bStrap.patientPortal.UserControls.VMControl VitalManagerControlTemperatureF;
        
        /// <summary>
        /// VitalManagerControlA1C1 control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::SecondOpinion.bStrap.patientPortal.UserControls.VMControl VitalManagerControlA1C1;
        
        /// <summary>
        /// VitalManagerControlGlucose control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::SecondOpinion.bStrap.patientPortal.UserControls.VMControl VitalManagerControlGlucose;
        
        /// <summary>
        /// Master property.
        /// </summary>
        /// <remarks>
        /// Auto-generated property.
        /// </remarks>
        public new SecondOpinion.bStrap.Blank Master
        {
            get
            {
                return ((SecondOpinion.bStrap.Blank)(base.Master));
            }
        }
    }
}
