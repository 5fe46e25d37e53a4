namespace SecondOpinion
{
    /// <summary>
    /// Actions of a compliance form's transaction log (ComplianceFormTransaction.Action holds the
    /// name).
    /// </summary>
    public enum ComplianceTransactionActions
    {
        SetActive,
        SetNonActive,
        SetUserSigned,
        SetComplianceOfficerSigned,
        SetComplianceOfficerDenied,
        UpdateUserExpiration,
        AddUserAccessToPatient,
        RemoveUserAccessToPatient,
        AddedOrRemovedUserAccessToPatient,
        ExpiredComplianceForm,
        PatientRequestAuthCode
    }
}
