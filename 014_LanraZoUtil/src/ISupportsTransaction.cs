/*
 * Declares the begin, commit and rollback calls a transactional component exposes.
 */
namespace LanraZo.Util
{
    public interface ISupportsTransaction
    {
        void BeginTransaction();
        void CommitTransaction();
        void RollbackTransaction();
    }
}
