/*
 * Defines the data-access contract that unit-of-work scopes hold. It exposes get-only queryable
 * sets for each entity, plus generic add, remove, create and remove-by-id operations and
 * SaveChanges. UnitOfWorkScope creates fpWoundCAREProtocolDbContext as its implementation.
 */
using System.Linq;
using System.Data.Entity;

namespace WoundCAREProtocol
{
	public interface WelvilioWoundCAREProtocolDbContext
    {
        System.Linq.IQueryable<WoundCAREProtocol> WoundCAREProtocols { get; }
        
        System.Linq.IQueryable<Registration> Registrations { get; }
        
        System.Linq.IQueryable<WHistory> WHistories { get; }
        
        System.Linq.IQueryable<WCharacteristics> WCharacteristicss { get; }
        
        System.Linq.IQueryable<DischargeInfoAlternative> DischargeInfoAlternatives { get; }
        
        System.Linq.IQueryable<WDiagrams> WDiagrams { get; }
        
		int SaveChanges();
		void Add<T>(T entity) where T : class;
		void Remove<T>(T entity) where T : class;
		T Create<T>() where T : class;
		void RemoveByID<T>(object id) where T : class, new();
    }
}
