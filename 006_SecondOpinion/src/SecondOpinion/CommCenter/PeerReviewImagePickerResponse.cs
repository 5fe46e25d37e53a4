/*
 * Data shapes for an image picker reply: a success flag and message, an image catalog, and a
 * selection of image document IDs. Fail builds the failure form.
 */
namespace SecondOpinion.CommCenter
{
    public sealed class PeerReviewImagePickerResponse
    {
        public bool Success { get; set; }
        public string Message { get; set; }
        public PeerReviewImageCatalog Catalog { get; set; }
        public PeerReviewImageSelection Selection { get; set; }

        /// <summary>
        /// Catalog and Selection stay null here, so a failed reply carries only Message.
        /// </summary>
        public static PeerReviewImagePickerResponse Fail(string message)
        {
            return new PeerReviewImagePickerResponse
            {
                Success = false,
                Message = message
            };
        }
    }

    public sealed class PeerReviewImageItem
    {
        public int DocumentID { get; set; }
        public string Description { get; set; }
        public long CreatedUtcMilliseconds { get; set; }
    }

    public sealed class PeerReviewImageSelection
    {
        public int[] ImageDocumentIDs { get; set; }
    }
}
