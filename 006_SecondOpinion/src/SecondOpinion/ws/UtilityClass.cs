/*
 * Declares an empty UtilityClass that has no members.
 */
namespace SecondOpinion.ws
{
    public class UtilityClass
    {
    }
}
