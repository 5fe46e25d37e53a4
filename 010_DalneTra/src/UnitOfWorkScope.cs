/*
 * Shares one database context across nested blocks of work. Each new scope records the current
 * scope as its parent and becomes current itself, and Dispose restores that parent, so scopes must
 * be disposed in reverse order of creation. Current is kept in HttpContext.Items during a web
 * request and in a thread-static field otherwise. Only the scope that created a context disposes
 * it.
 */
namespace DalneTra
{
    using System;
    using System.Data.Entity.Infrastructure;

    public class UnitOfWorkScope : IDisposable
    {
        /// <summary>
        /// Required reuses the parent's context or else creates one, RequiresNew always creates its
        /// own, and Suppress leaves the scope with no context.
        /// </summary>
        public enum UnitOfWorkScopeOption
        {
            Required,
            RequiresNew,
            Suppress
        }

        [ThreadStatic]
        protected static UnitOfWorkScope _CurrentScope;

        protected UnitOfWorkScope _ParentScope;
        protected WelvilioDalneTraDbContext _DbContext;
        /// <summary>
        /// Set only when this scope created its context. The DbContext setter leaves this flag
        /// unchanged, so a context assigned later is disposed only if the scope had created its
        /// first one.
        /// </summary>
        protected bool _DbContextOwned;
        protected bool _Disposed;

        public WelvilioDalneTraDbContext DbContext
        {
            get
            {
                return _DbContext;
            }
            set
            {
                _DbContext = value;
            }
        }

        public UnitOfWorkScope ParentScope
        {
            get
            {
                return _ParentScope;
            }
        }

        public static UnitOfWorkScope Current
        {
            get
            {
                if (System.Web.HttpContext.Current == null)
                    return _CurrentScope;
                else if (System.Web.HttpContext.Current.Items["DalneTraUnitOfWorkScope"] != null)
                    return (UnitOfWorkScope)System.Web.HttpContext.Current.Items["DalneTraUnitOfWorkScope"];
                else
                    return null;
            }
            set
            {
                if (System.Web.HttpContext.Current == null)
                    _CurrentScope = value;
                else
                    System.Web.HttpContext.Current.Items["DalneTraUnitOfWorkScope"] = value;
            }
        }

        public UnitOfWorkScope()
        {
            Init(UnitOfWorkScopeOption.Required);
        }

        public UnitOfWorkScope(UnitOfWorkScopeOption scopeOption)
        {
            Init(scopeOption);
        }

        public int SaveChanges()
        {
            // A scope created with Suppress has no context, so saving through it throws.
            if (_DbContext == null)
                throw new InvalidOperationException("UnitOfWorkScope.SaveChanges cannot be used when DbContext is null.");

            return _DbContext.SaveChanges();
        }

        protected void Init(UnitOfWorkScopeOption scopeOption)
        {
            // Current is read before it is overwritten, which is what links the chain. Example: an
            // outer scope owns context A, an inner default scope shares A with _DbContextOwned
            // false, and a default scope created under a Suppress scope makes a new context
            // because its parent's context is null.
            _ParentScope = Current;
            Current = this;

            switch (scopeOption)
            {
                case UnitOfWorkScopeOption.RequiresNew:
                    CreateNewDbContext();
                    break;
                case UnitOfWorkScopeOption.Suppress:
                    _DbContext = null;
                    break;
                default:
                    if (_ParentScope != null && _ParentScope._DbContext != null)
                        _DbContext = _ParentScope._DbContext;
                    else
                        CreateNewDbContext();
                    break;
            }
        }

        protected virtual void CreateNewDbContext()
        {
            _DbContext = new fpDalneTraDbContext();
            _DbContextOwned = true;
        }

        #region IDisposable Members

        public void Dispose()
        {
            // The flag makes a second Dispose a no-op, so Current is not reset again after later
            // scopes exist.
            if (!_Disposed)
            {
                _Disposed = true;

                try
                {
                    if (_DbContext != null && _DbContextOwned && _DbContext is IDisposable)
                        ((IDisposable)_DbContext).Dispose();

                    _DbContext = null;
                }
                finally
                {
                    // This sits in the finally block, so the parent is restored even when
                    // disposing the context throws.
                    Current = _ParentScope;
                }
            }
        }

        #endregion
    }
}
