namespace RalmeMex.Interfaces.DataLayer
{
    /// <summary>
    /// Stored products.
    /// </summary>
    public interface IProductsRepository : IBaseRepository<Entities.Products>
    {
    }
}
