/*
 * Tracks nested units of work that share a database context, keeping the innermost scope per HTTP
 * request, or per thread outside a web request. Constructing a scope reads the current scope as
 * its parent, makes itself current, and picks a context by option: Required reuses the parent's
 * context or creates one, RequiresNew always creates one, and Suppress leaves it null. Dispose
 * disposes only a context this scope created, then restores the parent as current, so nested
 * scopes unwind when disposed innermost first.
 */
using System;
using System.Data.Entity;
using System.Web;

namespace SecondOpinion
{
    public class UnitOfWorkScope : IDisposable
    {
        /// <summary>
        /// Each thread gets its own value, and it is used only when there is no HttpContext.
        /// </summary>
        [ThreadStatic]
        protected static UnitOfWorkScope _CurrentScope;

        protected UnitOfWorkScope _ParentScope;
        protected ISecondOpinionDbContext _DbContext;
        /// <summary>
        /// Set only by CreateNewDbContext, so a context borrowed from a parent under Required stays
        /// false and is never disposed by the borrowing scope.
        /// </summary>
        protected bool _DbContextOwned;
        protected bool _Disposed;

        public enum UnitOfWorkScopeOption
        {
            Required,
            RequiresNew,
            Suppress
        }

        public ISecondOpinionDbContext DbContext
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
                // In a web request the scope lives in the request's Items, so it follows the
                // request rather than the thread.
                return HttpContext.Current == null ?
                           _CurrentScope : (UnitOfWorkScope)HttpContext.Current.Items["UnitOfWorkScope"];
            }
            set
            {
                if (HttpContext.Current == null)
                    _CurrentScope = value;
                else
                    HttpContext.Current.Items["UnitOfWorkScope"] = value;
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

        #region SaveChanges()

        public int SaveChanges()
        {
            log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
            if (_DbContext == null)
                throw new InvalidOperationException(
                    "UnitOfWorkScope.SaveChanges cannot be used when DbContext is null.");
            // On any exception this logs it and calls SaveChanges once more on the same context;
            // an exception from that second call reaches the caller.
            try
            {
                return _DbContext.SaveChanges();
            }
            catch (Exception e)
            {
                log.Info("UnitOfWorkScope : SaveChanges() : Committing Save Failed : exception= " + e.ToString());
                return _DbContext.SaveChanges();
            }
        }

        #endregion

        protected void Init(UnitOfWorkScopeOption scopeOption)
        {
            // The parent must be read before Current is overwritten.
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
                    // Example: an outer Required scope creates context A and an inner Required
                    // scope shares A without owning it, but under a Suppress parent the context is
                    // null, so a new one is created.
                    if (_ParentScope != null && _ParentScope._DbContext != null)
                        _DbContext = _ParentScope._DbContext;
                    else
                        CreateNewDbContext();
                    break;
            }
        }

        /// <summary>
        /// An override that wants Dispose to dispose its context must set _DbContextOwned.
        /// </summary>
        protected virtual void CreateNewDbContext()
        {
            _DbContext = new SecondOpinionDbContext();
            _DbContextOwned = true;
        }

        /// <summary>
        /// Releases all resources used by this UnitOfWork.
        /// </summary>
        public void Dispose()
        {
            // Repeated calls do nothing, so the parent is restored only once.
            if (!_Disposed)
            {
                _Disposed = true;
                try
                {
                    // We need to dispose the DbContext if it's owned by this scope.
                    if (_DbContext != null && _DbContextOwned && (_DbContext is IDisposable))
                        ((IDisposable)_DbContext).Dispose();

                    _DbContext = null;
                }
                finally
                {
                    // Runs in finally so Current is restored even if disposing the context throws.
                    Current = _ParentScope;
                }
            }
        }

    }

}
