/*
 * Sets up the base repository for Products entities in the Products table, with Key as primary key
 * and ListQuestionKey as the foreign-key column.
 */
using RalmeMex.Entities;
using RalmeMex.Interfaces.DataLayer;
using RalmeMex.Interfaces.Services;

namespace RalmeMex.DataServices.DataLayer.ChecklistRepositories
{
    public class ProductRepository : BaseRespository<Products>, IProductsRepository
    {       
        public ProductRepository(ISqlite sqlite)
            : base(sqlite)
        {
            TableName = "Products";
            PrimaryKeyName = "Key";
            ForeignKeyName = "ListQuestionKey";
        }

  
    }
}
