/*
 * Keeps a stack of nested scopes that share or own a database context. Constructing a scope
 * records the current scope as its parent and makes the new one current. Dispose restores the
 * parent, so scopes must be disposed in reverse order of creation. The current scope lives in
 * HttpContext.Items during a request and in a thread-static field otherwise. Only a scope that
 * created its context disposes it.
 */
using System;
using System.Web;

namespace WoundCAREProtocol
{
    public class UnitOfWorkScope : IDisposable
    {
        public enum UnitOfWorkScopeOption
        {
            Required,
            RequiresNew,
            Suppress
        }

        /// <summary>
        /// Each thread has its own value; it is used only when no HTTP request is present.
        /// </summary>
        [ThreadStatic]
        protected static UnitOfWorkScope _CurrentScope;

        protected UnitOfWorkScope _ParentScope;
        protected WelvilioWoundCAREProtocolDbContext _DbContext;
        /// <summary>
        /// True only when this scope created the context, so child scopes that borrowed a parent's
        /// context leave it open on Dispose.
        /// </summary>
        protected bool _DbContextOwned;

        protected bool _Disposed;

        public WelvilioWoundCAREProtocolDbContext DbContext {
            get { return _DbContext; }
            set { _DbContext = value; } }

        public UnitOfWorkScope ParentScope {
            get { return _ParentScope; } }

        public static UnitOfWorkScope Current
        {
            get
            {
                if (HttpContext.Current == null)
                    return _CurrentScope;
                else if (HttpContext.Current.Items["WoundCAREProtocolUnitOfWorkScope"] != null)
                    return (UnitOfWorkScope)HttpContext.Current.Items["WoundCAREProtocolUnitOfWorkScope"];

                return null;
            }
            set
            {
                if (HttpContext.Current == null)
                    _CurrentScope = value;
                else
                    HttpContext.Current.Items["WoundCAREProtocolUnitOfWorkScope"] = value;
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
            // This applies under Suppress and after Dispose, since both leave _DbContext null.
            if (_DbContext == null)
                throw new InvalidOperationException("UnitOfWorkScope.SaveChanges cannot be used when DbContext is null.");

            return _DbContext.SaveChanges();
        }

        protected void Init(UnitOfWorkScopeOption scopeOption)
        {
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

                default: // UnitOfWorkScopeOption.Required
                    // Example: an outer Required scope creates context A, and an inner Required
                    // scope reuses A without owning it. Under a Suppress parent the parent's
                    // context is null, so a new one is created.
                    if (_ParentScope != null && _ParentScope._DbContext != null)
                        _DbContext = _ParentScope._DbContext;
                    else
                        CreateNewDbContext();
                    break;
            }
        }

        protected virtual void CreateNewDbContext()
        {
            _DbContext = new fpWoundCAREProtocolDbContext();
            _DbContextOwned = true;
        }
        
        
        public void Dispose()
        {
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
                    // Runs in finally so the parent becomes current again even if disposing the
                    // context throws.
                    Current = _ParentScope;
                }
            }
        }
    }
}
