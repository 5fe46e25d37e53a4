/*
 * Carries the result of a peer review assignment picker call: a success flag, a message, and the
 * catalog and selection. Fail builds a failed result with only its message set.
 */
namespace SecondOpinion.CommCenter
{
    public sealed class PeerReviewAssignmentPickerResponse
    {
        public bool Success { get; set; }
        public string Message { get; set; }
        public PeerReviewAssignmentCatalog Catalog { get; set; }
        public PeerReviewAssignmentSelection Selection { get; set; }

        public static PeerReviewAssignmentPickerResponse Fail(string message)
        {
            return new PeerReviewAssignmentPickerResponse
            {
                Success = false,
                Message = message
            };
        }
    }
}
