namespace SecondOpinion
{
    /// <summary>
    /// Kinds of objects the site tree and the forms link to; the names are the strings stored in
    /// DocumentType.ParentIDType and passed in the "pidt" query parameter.
    /// </summary>
    public enum IDType
    {
        Root,
        Site,
        Partner,
        Patient,
        Referral,
        Document,
        CommunityFile,
        Specialty,
        BulletinBoardImage,
        UserCompliance
    }
}
