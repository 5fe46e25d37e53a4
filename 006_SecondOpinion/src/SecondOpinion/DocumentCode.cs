namespace SecondOpinion
{
    /// <summary>
    /// Values of DocumentType.Code that mark a form type; BtGetComplianceForms lists the types of
    /// the three compliance forms. 0, a type without a code, is none of them.
    /// </summary>
    public enum DocumentCode
    {
        PrisavexComplianceForm = 1,
        PrisavexSanitationForm,
        PrisavexCleaningForm
    }
}
