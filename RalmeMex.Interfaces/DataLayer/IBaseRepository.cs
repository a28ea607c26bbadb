using System.Collections.Generic;
using RalmeMex.Common;

namespace RalmeMex.Interfaces.DataLayer
{
    /// <summary>
    /// Storage of one SQLite table whose rows are entities of type T; lookups by key go through
    /// the table's primary or foreign key column.
    /// </summary>
    public interface IBaseRepository<T>
    {
        List<T> FindAll();

        List<T> FindAll(object id, StorageKeyType keyType = StorageKeyType.ForeignKey);

        T Find(object id, StorageKeyType keyType = StorageKeyType.PrimaryKey);

        /// <summary>
        /// Finds the first row whose column holds the value.
        /// </summary>
        T Find(string value, string column);

        /// <summary>
        /// Finds the first row whose columns hold the values, pair by pair.
        /// </summary>
        T Find(string[] values, string[] columns);

        int Insert(T item);

        int InsertAll(IEnumerable<T> items);

        int Update(T item);

        /// <summary>
        /// Updates the row with the given primary key, or inserts the item when there is none.
        /// </summary>
        void Upsert(object key, T item);

        /// <summary>
        /// Updates the row found by the given columns, or inserts the item when there is none.
        /// </summary>
        void Upsert(string[] values, T item, string[] columns);

        void Delete(T item);

        void Delete(string id, StorageKeyType keyType = StorageKeyType.PrimaryKey);

        void Delete(int id, StorageKeyType keyType = StorageKeyType.PrimaryKey);

        void DeleteAll();
    }
}
