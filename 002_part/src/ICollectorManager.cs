public interface ICollectorManager
{
}
