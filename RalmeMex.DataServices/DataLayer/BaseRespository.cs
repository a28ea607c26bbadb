using System.Collections.Generic;
using System.Linq;
using RalmeMex.Common;
using RalmeMex.Interfaces.Services;
using SQLite;

namespace RalmeMex.DataServices.DataLayer
{
    /// <summary>
    /// Base of the SQLite repositories. Each subclass names its table and its primary and foreign
    /// key columns in its constructor; lookups by key go through those column names.
    /// </summary>
    public class BaseRespository<T> where T : new()
    {
        protected readonly ISqlite _sqlite;

        public BaseRespository(ISqlite sqlite)
        {
            _sqlite = sqlite;
        }

        public string TableName { get; set; }

        public string PrimaryKeyName { get; set; }

        public string ForeignKeyName { get; set; }

        protected SQLiteConnection Database => _sqlite.GetConnection();

        /// <summary>
        /// The primary key column for PrimaryKey, or when no foreign key is set; else the foreign key column.
        /// </summary>
        private string KeyColumn(StorageKeyType keyType)
        {
            return keyType == StorageKeyType.PrimaryKey || string.IsNullOrEmpty(ForeignKeyName) ? PrimaryKeyName : ForeignKeyName;
        }

        private List<T> QueryBy(string[] values, string[] columns)
        {
            var where = string.Join(" AND ", columns.Select(c => $"[{c}] = ?"));
            return Database.Query<T>($"SELECT * FROM [{TableName}] WHERE {where}", values.Cast<object>().ToArray());
        }

        public TableQuery<T> GetTable()
        {
            return Database.Table<T>();
        }

        public T FirstTableItem()
        {
            return Database.Table<T>().FirstOrDefault();
        }

        public List<T> FindAll()
        {
            return Database.Table<T>().ToList();
        }

        public List<T> FindAll(object id, StorageKeyType keyType = StorageKeyType.ForeignKey)
        {
            return Database.Query<T>($"SELECT * FROM [{TableName}] WHERE [{KeyColumn(keyType)}] = ?", id);
        }

        public T Find(object id, StorageKeyType keyType = StorageKeyType.PrimaryKey)
        {
            return FindAll(id, keyType).FirstOrDefault();
        }

        public T Find(string value, string column)
        {
            return QueryBy(new[] { value }, new[] { column }).FirstOrDefault();
        }

        public T Find(string[] values, string[] columns)
        {
            return QueryBy(values, columns).FirstOrDefault();
        }

        public int Insert(T item)
        {
            return Database.Insert(item);
        }

        public int InsertAll(IEnumerable<T> items)
        {
            return Database.InsertAll(items);
        }

        public int Update(T item)
        {
            return Database.Update(item);
        }

        /// <summary>
        /// Updates the row whose primary key is the given key, or inserts the item when there is none.
        /// </summary>
        public void Upsert(object key, T item)
        {
            if (Find(key, StorageKeyType.PrimaryKey) != null)
            {
                Update(item);
            }
            else
            {
                Insert(item);
            }
        }

        /// <summary>
        /// Finds the row by the given columns; when found, the item takes its primary key and
        /// updates it, else the item is inserted (and takes its new key).
        /// </summary>
        public void Upsert(string[] values, T item, string[] columns)
        {
            var existing = QueryBy(values, columns).FirstOrDefault();
            if (existing != null)
            {
                var pk = Database.GetMapping<T>().PK;
                pk.SetValue(item, pk.GetValue(existing));
                Update(item);
            }
            else
            {
                Insert(item);
            }
        }

        public virtual void Delete(T item)
        {
            Database.Delete(item);
        }

        public virtual void Delete(string id, StorageKeyType keyType = StorageKeyType.PrimaryKey)
        {
            Database.Execute($"DELETE FROM [{TableName}] WHERE [{KeyColumn(keyType)}] = ?", id);
        }

        public void Delete(int id, StorageKeyType keyType = StorageKeyType.PrimaryKey)
        {
            Delete(id.ToString(), keyType);
        }

        public void DeleteAll()
        {
            Database.DeleteAll<T>();
        }

        public void CreateTable()
        {
            Database.CreateTable<T>();
        }

        public void DropTable()
        {
            Database.DropTable<T>();
        }
    }
}
