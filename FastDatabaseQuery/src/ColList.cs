using System;
using System.Collections.ObjectModel;
using System.Data.Entity;
using System.Data.Entity.Core.Objects;

namespace FastDatabaseQuery
{
    /// <summary>
    /// A list bound to a context: items a caller adds or removes are added to or removed from the
    /// context, items loaded from the database are not; Save writes the pending changes.
    /// </summary>
    public abstract class ColList<T> : ObservableCollection<T>, IObjectConnection, IFastDeleteAll where T : class
    {
        bool loading;

        public DbContext Conection { get; set; }

        public FindInDatabase<T> LoadFromDB { get; set; }

        /// <summary>
        /// Raised by Save before the changes are written.
        /// </summary>
        public event EventHandler<EventArgs> BeforeSave;

        protected ColList()
        {
        }

        protected ColList(IObjectConnection con)
        {
            Conection = con.Conection;
        }

        /// <summary>
        /// Binds the list to an existing ObjectContext.
        /// </summary>
        protected ColList(object con)
        {
            Conection = new DbContext((ObjectContext)con, false);
        }

        public abstract void FastDeleteAll();

        public int Save()
        {
            BeforeSave?.Invoke(this, EventArgs.Empty);
            return Conection.SaveChanges();
        }

        /// <summary>
        /// Replaces the items with the loaded ones, which the context already tracks.
        /// </summary>
        internal void Load(System.Collections.Generic.IEnumerable<T> items)
        {
            loading = true;
            try
            {
                Clear();
                foreach (var item in items) Add(item);
            }
            finally
            {
                loading = false;
            }
        }

        protected override void InsertItem(int index, T item)
        {
            if (!loading && Conection != null) Conection.Set<T>().Add(item);
            base.InsertItem(index, item);
        }

        protected override void RemoveItem(int index)
        {
            if (Conection != null) Conection.Set<T>().Remove(this[index]);
            base.RemoveItem(index);
        }
    }
}
