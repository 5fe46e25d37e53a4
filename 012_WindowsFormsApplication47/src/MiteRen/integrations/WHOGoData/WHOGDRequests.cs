namespace MiteRen.integrations.WHOGoData
{
    /// <summary>
    /// The request-side type that WHOGDResponses.FollowUpResponse names (the main site keeps its
    /// own copy in SecondOpinion.integrations.WHOGoData). Nothing here reads its members.
    /// </summary>
    public class WHOGDRequests
    {
        public class FollowUpRequest
        {
            public class QuestionnaireAnswers
            {
            }
        }
    }
}
