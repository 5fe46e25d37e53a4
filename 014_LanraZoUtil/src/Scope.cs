/*
 * Keeps a per-thread stack of ambient instances of T. Constructing a Scope pushes its instance, so
 * Current returns it, and disposing the Scope restores the previous one. Scopes must be disposed
 * in reverse order of creation, and only debug builds assert this.
 */
using System;
using System.Diagnostics;

namespace LanraZo.Util
{
   public sealed class Scope<T> : IDisposable
       where T : class
   {
      private bool _Disposed;
      private bool _OwnsInstance;
      private T _Instance;
      private Scope<T> _Parent;

      /// <summary>
      /// ThreadStatic gives each thread, and each T, its own chain; Current is null wherever no
      /// scope is open.
      /// </summary>
      [ThreadStatic]
      private static Scope<T> _Head;

      public static T Current
      {
         get { return Scope<T>._Head == null ? default(T) : Scope<T>._Head._Instance; }
      }

      public Scope(T instance) : this(instance, true)
      {
      }

      public Scope(T instance, bool ownsInstance)
      {
         if (instance == null)
         {
            throw new ArgumentNullException("instance");
         }

         _Instance = instance;
         _OwnsInstance = ownsInstance;

         _Parent = Scope<T>._Head;
         Scope<T>._Head = this;
      }

      public void Dispose()
      {
         if (_Disposed)
         {
            return;
         }

         _Disposed = true;

         // Ensure that our scopes are disposed in the correct order.
         Debug.Assert(this == Scope<T>._Head, "Disposed out of order.");

         // Restore the parent scope.
         Scope<T>._Head = _Parent;

         // Only owned instances are disposed; pass ownsInstance as false to keep using the object
         // after the scope ends.
         if (_OwnsInstance)
         {
            IDisposable disposable = _Instance as IDisposable;
            if (disposable != null)
            {
               disposable.Dispose();
            }
         }
      }
   }
}
