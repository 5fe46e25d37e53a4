using System;
using System.Web;
using System.Web.UI;

namespace FormPlugin_XRay {
    /// <summary>
    /// Provides an abstraction layer above the OSS-provided ambient context. Mimics behavior of LINQoSQL from .NET 3.5.
    /// Can be provided a context or will automatically create an EF context. The context
    /// is disposed automatically when any parent scope ends.
    /// </summary>
    public class UnitOfWorkScope : IDisposable {
        /// <summary>
        /// Possible options for creating the UnitOfWorkScope.
        /// </summary>
        public enum UnitOfWorkScopeOption {
            /// <summary>
            /// Use the parent scope's database context, or create a new one if no parent scope.
            /// </summary>
            Required,

            /// <summary>
            /// Creates a new database context to be used for this and all children scopes.
            /// </summary>
            RequiresNew,

            /// <summary>
            /// Set the current database context to null, see data model.
            /// </summary>
            Suppress
        }
        /// <summary>
        /// Ambient context.
        /// </summary>
        [ThreadStatic]
        protected static UnitOfWorkScope _CurrentScope;

        /// <summary>
        /// Reference to the parent scope, if it exists.
        /// </summary>
        protected UnitOfWorkScope _ParentScope;

        /// <summary>
        /// Reference to the Entity Framework context.
        /// </summary>
        protected WelvilioXRayDbContext _DbContext;

        /// <summary>
        /// When a new _DbContext is provided, this flags it to dispose
        /// when the UnitOfWorkScope is disposed.
        /// </summary>
        protected bool _DbContextOwned = false;

        /// <summary>
        /// Flag to protect against multiple calls to Dispose.
        /// </summary>
        protected bool _Disposed = false;

        /// <summary>
        /// Reference to the Entity Framework context
        /// </summary>
        public WelvilioXRayDbContext DbContext {
            get { return _DbContext; }
            set { _DbContext = value; }
        }

        /// <summary>
        /// Reference to the UnitOfWorkScope's parent scope.
        /// </summary>
        public UnitOfWorkScope ParentScope { get { return _ParentScope; } }

        /// <summary>
        /// Provides access to the current UnitOfWorkScope ambient context.
        /// Get and Set.
        /// </summary>
        public static UnitOfWorkScope Current {
            // Outside a web request the scope is kept per thread; inside one it is kept in the
            // request's Items so it follows that request.
            get {
                if (HttpContext.Current == null) return _CurrentScope;
                else if (HttpContext.Current.Items["XRayUnitOfWorkScope"] != null) return (UnitOfWorkScope)HttpContext.Current.Items["XRayUnitOfWorkScope"];
                else return null;
            }
            set {
                if (HttpContext.Current == null) _CurrentScope = value;
                else HttpContext.Current.Items["XRayUnitOfWorkScope"] = value;
            }
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        public UnitOfWorkScope() {
            Init(UnitOfWorkScopeOption.Required);
        }
        /// <summary>
        /// Every scope must be disposed in reverse order of creation, since Dispose restores
        /// Current to the parent.
        /// </summary>
        public UnitOfWorkScope(UnitOfWorkScopeOption scopeOption) {
            Init(scopeOption);
        }

        /// <summary>
        /// Saves the data model.  May only be called by the UnitOfWorkScope which owns the context.
        /// </summary>
        public int SaveChanges() {
            // Suppress scopes hold no context, so saving from one throws.
            if (_DbContext == null) throw new InvalidOperationException("UnitOfWorkScope.SaveChanges cannot be used when DbContext is null.");
            return _DbContext.SaveChanges();
        }

        /// <summary>
        ///  Initializes the UnitOfWorkScope.
        ///  </summary>
        protected void Init(UnitOfWorkScopeOption scopeOption) {
            //Find out who our parent scope is because we need to keep track of it
            _ParentScope = Current;
            //Set the current Unit Of Work Scope to this scope
            Current = this;

            // Current is set before the switch, so a child scope created during context
            // construction would see this scope as its parent.
            switch (scopeOption) {
                case UnitOfWorkScopeOption.RequiresNew:
                    //Create a new context.
                    CreateNewDbContext();
                    break;
                case UnitOfWorkScopeOption.Suppress:
                    _DbContext = null;
                    break;
                default:
                    //Required.  Use the parent context, or create a new one if no parent exists.
                    if (_ParentScope != null && _ParentScope._DbContext != null) {
                        _DbContext = _ParentScope._DbContext;
                    } else {
                        CreateNewDbContext();
                    }
                    break;
            }
        }
        /// <summary>
        /// Virtual so a derived scope can supply a different context; whatever it sets must mark
        /// ownership for Dispose to release it.
        /// </summary>
        protected virtual void CreateNewDbContext() {
            _DbContext = new fpXRayDbContext();
            _DbContextOwned = true;
        }

        /// <summary>
        /// IDisposable interface
        /// </summary>
        public void Dispose() {
            // Repeat calls do nothing, so Current is restored to the parent only once.
            if (!_Disposed) {
                _Disposed = true;
                // The finally block restores the parent scope even when disposing the context
                // throws.
                try {
                    //Dispose the database context if this scope created it, (because it actually created the context.)
                    if (_DbContext != null && _DbContextOwned && _DbContext is IDisposable) ((IDisposable)_DbContext).Dispose();
                    //Reset this scope's _DbContext
                    _DbContext = null;
                } finally {
                    //Reset the value of the current scope to the parent.
                    Current = _ParentScope;
                }
            }
        }
    }
}
