using System;
using System.Web;

namespace SecondOpinion.Reporting
{
    // This class is used for creating a new connection to the database during a request to the server,
    // sharing it with nested scopes
    public class UnitOfWorkScope : IDisposable
    {
        public enum UnitOfWorkScopeOption
        {
            Required,
            RequiresNew,
            Suppress
        }
        
        /// <summary>
        /// Used only outside an HTTP request. Inside one, the current scope lives in
        /// HttpContext.Items, so each request has its own chain of scopes.
        /// </summary>
        [ThreadStatic]
        protected static UnitOfWorkScope _CurrentScope;
        protected UnitOfWorkScope _ParentScope;
        protected WelvilioReportingDbContext _DbContext;
        protected bool _DbContextOwned;
        protected bool _Disposed;
        
        // This context is the connection being used to qeury for the schema and data
        public WelvilioReportingDbContext DbContext
        {
            get { return _DbContext; }
            set { _DbContext = value; }
        }

        public UnitOfWorkScope ParentScope
        {
            get { return _ParentScope; }
        }

        public static UnitOfWorkScope Current
        {
            get
            {
                if (HttpContext.Current == null)
                    return _CurrentScope;
                else if (HttpContext.Current.Items["ReportingUnitOfWorkScope"] != null)
                    return (UnitOfWorkScope)HttpContext.Current.Items["ReportingUnitOfWorkScope"];
                else
                    return null;
            }
            set
            {
                if (HttpContext.Current == null)
                    _CurrentScope = value;
                else
                    HttpContext.Current.Items["ReportingUnitOfWorkScope"] = value;
            }
        }

        /// <summary>
        /// Creates a scope for requirest with a new connection to the database. If a connection already exists, 
        /// the scope uses the already established connection. 
        /// </summary>
        public UnitOfWorkScope()
        {
            Init(UnitOfWorkScopeOption.Required);
        }

        public UnitOfWorkScope(UnitOfWorkScopeOption scopeOption)
        {
            Init(scopeOption);
        }

        // saves the pending changes of the scope's context
        public int SaveChanges()
        {
            if (_DbContext == null)
                throw new InvalidOperationException("UnitOfWorkScope.SaveChanges cannot be used when DbContext is null.");
            return _DbContext.SaveChanges();
        }

        /// <summary>
        /// The new scope becomes Current and remembers the previous one. Dispose restores it, so
        /// nested scopes must be disposed in reverse order of creation.
        /// </summary>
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
                    // With no context, SaveChanges on this scope throws InvalidOperationException.
                    _DbContext = null;
                    break;

                default:
                    // A reused parent context is not owned (_DbContextOwned stays false), so only
                    // the scope that created it disposes it.
                    if (_ParentScope != null && _ParentScope._DbContext != null)
                    // if there is a dbcontext use that one otherwise create new one
                        _DbContext = _ParentScope._DbContext;
                    else
                        CreateNewDbContext();
                    break;
            }

        }

        // makes new dbcontext for use during request
        protected virtual void CreateNewDbContext()
        {
            _DbContext = new fpReportingDbContext();
            _DbContextOwned = true;

        }

        /// <summary>
        /// Repeat calls do nothing because of _Disposed; the finally restores Current even if
        /// disposing the context throws.
        /// </summary>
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

                    Current = _ParentScope;
                }
            }
        }

    }

}
