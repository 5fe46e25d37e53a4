using SecondOpinion;

namespace MiteRen
{
    /// <summary>
    /// The SecondOpinion context under the name the MiteRen code uses.
    /// </summary>
    public interface IMiteRenDbContext : ISecondOpinionDbContext { }

    public class MiteRenDbContext : SecondOpinionDbContext, IMiteRenDbContext { }
}
