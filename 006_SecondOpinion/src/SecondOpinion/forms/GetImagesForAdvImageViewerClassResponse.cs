namespace SecondOpinion.MiviVan
{
    /// <summary>
    /// An image the advanced image viewer shows, as the intake and follow-up forms hand it to the
    /// viewer's script (serialized to JSON).
    /// </summary>
    public class GetImagesForAdvImageViewerClassResponse
    {
        public int docId { get; set; }
        public int patientId { get; set; }
        public string url { get; set; }
        public string tooltip { get; set; }
        public string[] metadata { get; set; }
        public string toolstate { get; set; }
    }
}
